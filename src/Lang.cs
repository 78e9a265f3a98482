/*
 * Switches the game language between English and the other language when its collider is clicked,
 * and shows the icon for the current setting. A click flips GameManager.English and raises
 * GameManager.PrefSave. The icon itself updates on the next frame, when boolChanged sees the new
 * value. That check runs before the CollidersEnabled guard, so the icon also follows changes made
 * elsewhere while input is off.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class Lang : MonoBehaviour
{

    public SpriteRenderer EnglishSprite;
    public SpriteRenderer OtherLanguageSprite;

    private Collider2D col;

    public AudioClip pup;
    private bool saved_tmp;
    public AudioSource efxSource;

    // Use this for initialization

    void Start()
    {

        col = GetComponent<Collider2D>();

        setIcType();
        // Seeds the last-seen value so the first Update reports no change.
        saved_tmp = GameManager.English;
    }
    

        // Update is called once per frame
    void Update()
    {
        if (boolChanged(GameManager.English))
        {
            setIcType();
        }

        if (!GameManager.CollidersEnabled)
        {
            return;
        }

        if (Input.GetMouseButtonDown(0))
        {
            Vector2 mousePos2D = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(mousePos2D), Vector2.zero);

            //если это мы(на котором  висит скрипт)
            if (hit.collider == col)
            {
                play(pup);

                if (GameManager.English)
                {
                    GameManager.English = false;
                }
                else
                {
                    GameManager.English = true;
                }
                GameManager.PrefSave = true;
            }
        }
    }

    private void setIcType()
    {
        if (GameManager.English)
        {
            setalpha(EnglishSprite, 1);
            setalpha(OtherLanguageSprite, 0);
        }
        else
        {
            setalpha(EnglishSprite, 0);
            setalpha(OtherLanguageSprite, 1);
        }

    }

    private void setalpha(SpriteRenderer sprite, int a)
    {
        Color tmp = sprite.color;
        tmp.a = a;
        sprite.color = tmp;

    }

    /// <summary>
    /// Reports each change once and then stores the new value. For example, with saved_tmp false, a
    /// call with true returns true, and a second call with true returns false.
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

    private void play(AudioClip clip)
    {
        efxSource.clip = clip;
        efxSource.Play();
    }


}
