/*
 * Shows either the English or the other-language text and panel sprites, depending on
 * GameManager.English. It polls that flag every frame and swaps all four sprites when the value
 * changes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class buttTextLang : MonoBehaviour {

    public SpriteRenderer TextEnglishSprite;
    public SpriteRenderer TextOtherSprite;
    public SpriteRenderer PanelEnglishSprite;
    public SpriteRenderer PanelOtherSprite;

    private bool saved_tmp;

    // Use this for initialization

    void Awake()
    {
        setLangTxtType();
        // Records the current value after applying it, so the first Update sees no change.
        saved_tmp = GameManager.English;

    }
    
    // Update is called once per frame

    void Update()
    {
        if (boolChanged(GameManager.English))
        {
            setLangTxtType();
        }
    }


    private void setLangTxtType()
    {
        if (GameManager.English)
        {
            setalpha(TextEnglishSprite, 1);
            setalpha(PanelEnglishSprite, 1);
            setalpha(TextOtherSprite, 0);
            setalpha(PanelOtherSprite, 0);

        }
        else
        {
            setalpha(TextOtherSprite, 1);
            setalpha(PanelOtherSprite, 1);
            setalpha(TextEnglishSprite, 0);
            setalpha(PanelEnglishSprite, 0);
        }

    }

    private void setalpha(SpriteRenderer sprite, int a)
    {
        Color tmp = sprite.color;
        tmp.a = a;
        sprite.color = tmp;

    }

    /// <summary>
    /// Returns true only on the first call after the value differs from the stored one, then stores
    /// the new value.
    /// </summary>
    private bool boolChanged(bool tmp)
    {
        bool changed = false;

        if (tmp != saved_tmp)
        {
            changed = true;
        }

        saved_tmp = tmp;

        return changed;
    }

}
