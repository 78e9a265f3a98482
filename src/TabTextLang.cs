/*
 * Shows the English or the alternate sprite according to GameManager.English, applying it in Awake
 * and again whenever Update sees the flag change.
 */
using UnityEngine;

public class TabTextLang : MonoBehaviour
{
    public SpriteRenderer englishSprite;
    public SpriteRenderer alternateSprite;
    /// <summary>
    /// Starts false and Awake leaves it so; with English true, the first Update sees a change and
    /// reapplies once.
    /// </summary>
    bool saved_tmp;

    private void Awake()
    {
        setLangTxtType();
    }

    void Update()
    {

        if (boolChanged(GameManager.English))
        {
            setLangTxtType();
        }

    }

    void setLangTxtType()
    {
        if (GameManager.English)
        {
            setalpha(englishSprite, 1);
            setalpha(alternateSprite, 0);
        }
        else
        {
            setalpha(alternateSprite, 1);
            setalpha(englishSprite, 0);
        }
    }

    void setalpha(SpriteRenderer sprite, int a)
    {
        Color tmp = sprite.color;
        tmp.a = a;
        sprite.color = tmp;
    }

    bool boolChanged(bool tmp)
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
