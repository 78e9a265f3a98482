// The game's scenes, built in code with just the objects and fields that their scripts look up.
// Screen pixels are world units and each camera sits at the origin, except in the prize game,
// where the camera follows the beetle and the world is measured in small units.
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets._2D;

public static class Scenes
{
    public const string TableMenu = "TableMеnu";
    /// <summary>
    /// The ground layer: the beetle's ground mask is 1 &lt;&lt; 8 = 256, and only Ground and
    /// FallStart are put on this layer.
    /// </summary>
    const int GroundLayer = 8;

    /// <summary>
    /// Each name maps to a build index and a builder that Engine.Load runs every time the scene is
    /// loaded, so each load makes fresh objects.
    /// </summary>
    public static void Register()
    {
        Engine.AddScene("StartScene", 0, Launch);
        Engine.AddScene("Level_1", 1, () => Level(false));
        Engine.AddScene("Level_2", 2, () => Level(true));
        Engine.AddScene("MainMenu", 3, Menu);
        Engine.AddScene("GameInfoAdditive", 4, Help);
        Engine.AddScene("PriseBlockedScene", 5, PrizeBlocked);
        Engine.AddScene("LevelOkAdditive", 6, Finish);
        Engine.AddScene("NumMenu", 7, Numbers);
        Engine.AddScene("Level_3", 8, PrizeGame);
        Engine.AddScene(TableMenu, 9, Table);
    }

    /// <summary>
    /// The first scene, loaded by Program.Start: a camera and one object each for the start script
    /// and the ad script.
    /// </summary>
    static void Launch()
    {
        MainCamera();
        Obj("StartScene", 0, 0).AddComponent<StartScene>();
        Obj("Ads", 0, 0).AddComponent<AppodealAd>();
    }

    static void Menu()
    {
        MainCamera();
        // Each button type declares its own sprite and sound fields, so a lambda per button
        // assigns them; Button<T> makes the normal sprite, the pressed child sprite and the audio
        // source and passes them in that order.
        Button<bplay1>("Learn", -450, 200, (b, n, p, a) => { b.NormalSprite = n; b.PressedSprite = p; b.efxSource = a; });
        Button<bplay2>("Practice", -450, 100, (b, n, p, a) => { b.NormalSprite = n; b.PressedSprite = p; b.efxSource = a; });
        Button<bplay3>("Prize", -450, 0, (b, n, p, a) => { b.NormalSprite = n; b.PressedSprite = p; b.efxSource = a; });
        Button<bplay4>("Table", -450, -100, (b, n, p, a) => { b.NormalSprite = n; b.PressedSprite = p; b.efxSource = a; });
        Button<bplay_info>("Info", 450, 200, (b, n, p, a) => { b.NormalSprite = n; b.PressedSprite = p; b.efxSource = a; });
        // mQuit and VkLinkButton name their fields in lower case, hence their different lambdas.
        Button<mQuit>("Quit", 450, -200, (b, n, p, a) => { b.normalSprite = n; b.pressedSprite = p; b.efxSource = a; });
        Button<FacebookButton>("Facebook", -150, -300, (b, n, p, a) => { b.NormalSprite = n; b.PressedSprite = p; b.efxSource = a; });
        Button<GooglePlusButton>("GooglePlus", 0, -300, (b, n, p, a) => { b.NormalSprite = n; b.PressedSprite = p; b.efxSource = a; });
        Button<VkLinkButton>("VK", 150, -300, (b, n, p, a) => { b.normalSprite = n; b.pressedSprite = p; b.efxSource = a; });

        // The object is named Language but shows the flag_en sprite; it carries its own 160x80
        // collider rather than going through Button<T>.
        var flag = Sprite("Language", 450, 100, null, "flag_en");
        Box(flag.gameObject, 160, 80);
        var lang = flag.gameObject.AddComponent<Lang>();
        lang.EnglishSprite = flag;
        // The Russian flag is a child at local (0, 0), so it sits on the English one.
        lang.OtherLanguageSprite = Sprite("LanguageRu", 0, 0, flag.transform, "flag_ru");
        lang.efxSource = flag.gameObject.AddComponent<AudioSource>();

        var captions = Obj("Captions", -300, 300).AddComponent<buttTextLang>();
        captions.TextEnglishSprite = Sprite("CaptionsEn", 0, 0, captions.transform);
        captions.TextOtherSprite = Sprite("CaptionsRu", 0, 0, captions.transform);
        captions.PanelEnglishSprite = Sprite("PanelEn", 0, -20, captions.transform);
        captions.PanelOtherSprite = Sprite("PanelRu", 0, -20, captions.transform);

        // The prize badge is a separate top-level sprite at (0, 100), not a child of Prise, so it
        // does not move with it.
        Obj("Prise", 0, 100).AddComponent<Prise>().BonusPrizeObject = Sprite("PrizeBadge", 0, 100).gameObject;

        var reset = Obj("Reset", 450, -100);
        Box(reset, 160, 80);
        // In this engine an Animation only counts down 0.25 s after Play, which is what its
        // isPlaying reports.
        reset.AddComponent<Animation>();
        var r = reset.AddComponent<restart>();
        r.text = Label("ResetText", 0, 0, reset.transform);
        r.efxSource = reset.AddComponent<AudioSource>();

        var review = Obj("Review", 450, 0);
        Box(review, 160, 80);
        review.AddComponent<Animation>();
        var rv = review.AddComponent<ReviewScript>();
        rv.text = Label("ReviewText", 0, 0, review.transform);
        rv.efxSource = review.AddComponent<AudioSource>();

        Obj("SaveLoad", 0, 0).AddComponent<SaveLoadRestart>();
        var music = Obj("Music", 0, 0);
        // The music source gets a clip here because Show lists a source as playing only when it
        // has one.
        music.AddComponent<AudioSource>().clip = new AudioClip("music");
        music.AddComponent<Music>();
    }

    static void Help()
    {
        MainCamera();
        var s = Obj("GameInfo", 0, 0).AddComponent<GameInfoScript>();
        s.ButtonSprite = OkButton();
        s.efxSource = s.gameObject.AddComponent<AudioSource>();
        for (int i = 0; i < 4; i++) s.text[i] = Label("Help" + (i + 1), 0, 200 - 60 * i);
    }

    static void PrizeBlocked()
    {
        MainCamera();
        var s = Obj("PrizeBlocked", 0, 0).AddComponent<PriseBlockedScript>();
        s.ButtonSprite = OkButton();
        s.efxSource = s.gameObject.AddComponent<AudioSource>();
        s.text = Label("PrizeBlockedText", 0, 100);
    }

    static void Finish()
    {
        MainCamera();
        var s = Obj("LevelFinished", 0, 0).AddComponent<LevelFinishedScript>();
        s.ButtonSprite = OkButton();
        s.efxSource = s.gameObject.AddComponent<AudioSource>();
        // As with the help dialog, LevelFinishedScript must supply a text array of at least two
        // elements.
        s.text[0] = Label("FinishText1", 0, 150);
        s.text[1] = Label("FinishText2", 0, 100);
        s.prise = Sprite("PrizePicture", 0, 20).gameObject;
    }

    // Level_1 (Learn, five cars) or Level_2 (Practice, seven ships).
    static void Level(bool practice)
    {
        MainCamera();
        var level = Obj("Level", 0, 0);
        var panels = new GameObject[4];
        var cards = new GameObject[4];
        var texts = new GameObject[5];
        for (int i = 0; i < 4; i++)
        {
            // The four answers sit at x = -300, -100, 100 and 300 on y = -220, each with a card
            // and a label at the same point; only the panels get 150x100 colliders, so taps land
            // on them.
            panels[i] = Sprite("Answer" + (i + 1), -300 + 200 * i, -220).gameObject;
            Box(panels[i], 150, 100);
            cards[i] = Sprite("Card" + (i + 1), -300 + 200 * i, -220).gameObject;
            texts[i] = Label("AnswerText" + (i + 1), -300 + 200 * i, -220);
        }
        // The fifth label, at the centre, holds the expression.
        texts[4] = Label("Expression", 0, 0);
        var arrow = Sprite("Arrow", 500, -50).gameObject;
        Box(arrow, 100, 80);
        var ok = Sprite("Ok", 0, 80).gameObject;
        ok.AddComponent<Animation>();

        string kind = practice ? "Ship" : "Car";
        // The car body starts at x = -600, the ship body at -300, both at y = 150.
        var body = Obj(kind + "Body", practice ? -300 : -600, 150);
        var rigidbody = body.AddComponent<Rigidbody2D>();
        // Zero gravity keeps the body from falling during the physics step.
        rigidbody.gravityScale = 0;
        rigidbody.mass = practice ? 0.005f : 0.01f;
        var vehicles = new GameObject[practice ? 7 : 5];
        // The five cars or seven ships are children stacked on the body's origin, so they all move
        // with it.
        for (int i = 0; i < vehicles.Length; i++) vehicles[i] = Sprite(kind + (i + 1), 0, 0, body.transform).gameObject;
        var car = body.AddComponent<CarControl>();
        car.Desk = Sprite("Desk", 0, 150).gameObject;
        car.efxSource = body.AddComponent<AudioSource>();

        // dynamic lets one block fill the same-named fields of either LevelMake1 or LevelMake2,
        // and the cast gives the conditional a common type; a field the chosen type lacks throws
        // only when this scene is built.
        dynamic make = practice ? level.AddComponent<LevelMake2>() : (MonoBehaviour)level.AddComponent<LevelMake1>();
        make.Stone = Sprite("Stone", 0, -300).gameObject;
        make.Panel = panels;
        make.Card = cards;
        make.text = texts;
        make.IdleArrow = arrow;
        make.ActiveArrow = Sprite("ArrowPressed", 500, -50).gameObject;
        make.Ok = ok;
        make.efxSource = level.AddComponent<AudioSource>();
        if (practice) make.Ships = vehicles; else make.Car = vehicles;

        var progress = Obj("Progress", 0, 330).AddComponent<Progress>();
        // Progress must already hold at least 14 elements; they run from x = -300 to 220 in steps
        // of 40.
        for (int i = 0; i < 14; i++)
        {
            progress.element[i] = Sprite("Bar" + (i + 1), -300 + 40 * i, 330).gameObject;
            // The Learn bar counts ten levels, so its last four elements are not part of it.
            progress.element[i].SetActive(practice || i < 10);
        }
        var results = Obj("Results", 500, 280).AddComponent<ResPanelControl>();
        results.text1 = Label("Right", 500, 300);
        results.text2 = Label("Errors", 500, 260);

        var back = Sprite("Back", -580, 300);
        Box(back.gameObject, 80, 60);
        var bs = back.gameObject.AddComponent<BackScript>();
        bs.ButtonSprite = back;
        bs.HighlightSprite = Sprite("BackPressed", 0, 0, back.transform);
        bs.efxSource = back.gameObject.AddComponent<AudioSource>();

        var sound = Obj("Sound", 580, 300);
        Box(sound, 80, 60);
        var volume = sound.AddComponent<SetVolume>();
        volume.SoundOnIcon = Sprite("SoundOn", 0, 0, sound.transform);
        volume.SoundOffIcon = Sprite("SoundOff", 0, 0, sound.transform);
    }

    static void Numbers()
    {
        MainCamera();
        var menu = Obj("NumMenu", 0, 0).AddComponent<NumMenuScript>();
        menu.efxSource = menu.gameObject.AddComponent<AudioSource>();
        // Nine level buttons for the numbers 2 to 10 at x = -400 to 400 in steps of 100: i = 8
        // gives Num10 at x = 400.
        for (int i = 0; i < 9; i++)
        {
            string n = (i + 2).ToString();
            menu.levelButtons[i] = Sprite("Num" + n, -400 + 100 * i, 0).gameObject;
            Box(menu.levelButtons[i], 80, 80);
            // Each pressed sprite is a separate object on the same spot, and each completion mark
            // sits 80 units lower; neither has a collider.
            menu.levelButtonsPressed[i] = Sprite("Num" + n + "Pressed", -400 + 100 * i, 0).gameObject;
            menu.levelCompleteMarks[i] = Sprite("Mark" + n, -400 + 100 * i, -80).gameObject;
        }
        (menu.backButton, menu.backButtonPressed) = TwoStateButton("Back", -580, 300);
        (menu.forwardButton, menu.forwardButtonPressed) = TwoStateButton("Forward", 580, -300);
    }

    static void Table()
    {
        MainCamera();
        var menu = Obj("TableMenu", 0, 0).AddComponent<TabMenuScript>();
        menu.efxSource = menu.gameObject.AddComponent<AudioSource>();
        // These objects show the sprites Tab1x and 1x_5x instead of sprites named after
        // themselves.
        menu.tabText = Sprite("Table", 0, 50, null, "Tab1x").gameObject;
        menu.butsText = Sprite("TabCaptions", 0, -320, null, "1x_5x").gameObject;
        // Five tab buttons at x = -400, -200, 0, 200 and 400, all on y = -250.
        for (int i = 0; i < 5; i++)
            (menu.tabButtons[i], menu.tabButtonsPressed[i]) = TwoStateButton("Tab" + (i + 1), -400 + 200 * i, -250);
        (menu.backButton, menu.backButtonPressed) = TwoStateButton("Back", -580, 300);
        (menu.forwardButton, menu.forwardButtonPressed) = TwoStateButton("Forward", 580, -300);
        var lang = Obj("TableLang", 0, 300).AddComponent<TabTextLang>();
        lang.englishSprite = Sprite("TitleEn", 0, 0, lang.transform);
        lang.alternateSprite = Sprite("TitleRu", 0, 0, lang.transform);
    }

    static void PrizeGame()
    {
        var camera = MainCamera();
        var beetle = Sprite("Beetle", 0, 0).gameObject;
        // Sizes here are around one world unit: the beetle's collider is 1x1.
        Box(beetle, 1, 1);
        beetle.AddComponent<Rigidbody2D>();
        beetle.AddComponent<Animator>();
        var character = beetle.AddComponent<PlatformerCharacter2D>();
        // The ground check sits half a unit below the beetle's centre, at the bottom of its 1x1
        // box.
        character.groundCheck = Obj("GroundCheck", 0, -0.5f, beetle.transform).transform;
        character.whatIsGround = 1 << GroundLayer;
        beetle.AddComponent<JuckController>().efxSource = beetle.AddComponent<AudioSource>();
        camera.gameObject.AddComponent<newcam>().target = beetle.transform;

        // Ground is centred on x = 13.5 and 33 wide, so it spans x = -3 to 30 with its top at y =
        // -0.5.
        Solid("Ground", 13.5f, -1, 33, 1, GroundLayer);
        // FallStart spans x = -5 to -3, joining the left end of Ground at the same height and also
        // counting as ground.
        Solid("FallStart", -4, -1, 2, 1, GroundLayer).tag = "fall_start";
        // FallEnd lies nine units lower, spanning x = -64 to 26, and stays on layer 0, so the
        // beetle never counts it as ground.
        Solid("FallEnd", -34, -10, 60, 1, 0).tag = "fall_end";
        // The 0.5 box centred at y = -0.25 has its bottom at -0.5, resting on the top of Ground.
        Solid("Spider", 8, -0.25f, 0.5f, 0.5f, 0).tag = "spider";
        float[] mushrooms = { 2, 3, 5 };
        for (int i = 0; i < mushrooms.Length; i++)
        {
            var m = Sprite("Mushroom" + (i + 1), mushrooms[i], 0).gameObject;
            m.tag = "mushroom";
            // Mushrooms at x = 2, 3 and 5 get trigger circles of radius 0.3, which report overlaps
            // but do not block the beetle.
            var c = m.AddComponent<CircleCollider2D>();
            c.radius = 0.3f;
            c.isTrigger = true;
        }

        // The back button stays on screen with the camera; the scene's button calls SetDownState.
        var back = Sprite("Back", -580, 300, camera.transform).gameObject;
        Box(back, 80, 60);
        var script = back.AddComponent<Back_3_Script>();
        script.efxSource = back.AddComponent<AudioSource>();
        back.AddComponent<Button>().onClick = script.SetDownState;
    }

    static GameObject Obj(string name, float x, float y, Transform parent = null)
    {
        var go = new GameObject(name);
        // The parent is set before the local position so the coordinates are read in the parent's
        // space; with no parent they are world coordinates.
        go.transform.parent = parent;
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    static SpriteRenderer Sprite(string name, float x, float y, Transform parent = null, string sprite = null)
    {
        var r = Obj(name, x, y, parent).AddComponent<SpriteRenderer>();
        // The sprite asset takes the object's name unless a sprite name is given.
        r.sprite = new Sprite(sprite ?? name);
        return r;
    }

    /// <summary>
    /// The text defaults to empty, so Show lists a label only after a script has set its text.
    /// </summary>
    static GameObject Label(string name, float x, float y, Transform parent = null, string text = "")
    {
        var go = Obj(name, x, y, parent);
        go.AddComponent<Text>().text = text;
        return go;
    }

    static void Box(GameObject go, float width, float height) => go.AddComponent<BoxCollider2D>().size = new Vector2(width, height);

    static GameObject Solid(string name, float x, float y, float width, float height, int layer)
    {
        var go = Sprite(name, x, y).gameObject;
        Box(go, width, height);
        go.layer = layer;
        return go;
    }

    static Camera MainCamera()
    {
        var go = Obj("Main Camera", 0, 0);
        // Camera.main picks the first active object with this tag, and Program and Button use it
        // to turn clicks into world points.
        go.tag = "MainCamera";
        return go.AddComponent<Camera>();
    }

    // A dialog's OK: its sprite, collider and animation.
    static SpriteRenderer OkButton()
    {
        var ok = Sprite("OK", 0, -80);
        Box(ok.gameObject, 160, 80);
        ok.gameObject.AddComponent<Animation>();
        return ok;
    }

    // A menu button with its collider, normal sprite, pressed sprite and sound source.
    static void Button<T>(string name, float x, float y, Action<T, SpriteRenderer, SpriteRenderer, AudioSource> wire) where T : MonoBehaviour, new()
    {
        // Only the normal sprite gets the 160x80 collider; the pressed sprite is its child at
        // local (0, 0), so it moves with the button.
        var normal = Sprite(name, x, y);
        Box(normal.gameObject, 160, 80);
        wire(normal.gameObject.AddComponent<T>(), normal, Sprite(name + "Pressed", 0, 0, normal.transform), normal.gameObject.AddComponent<AudioSource>());
    }

    // A button sprite with its collider, and its pressed sprite.
    static (GameObject, GameObject) TwoStateButton(string name, float x, float y)
    {
        var normal = Sprite(name, x, y).gameObject;
        Box(normal, 120, 60);
        // Unlike Button<T>, the pressed sprite here is a separate top-level object at the same
        // point, and it has no collider.
        return (normal, Sprite(name + "Pressed", x, y).gameObject);
    }
}
