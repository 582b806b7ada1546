/*
 * Builds each scene in code when it loads. OnGameStart hooks OnSceneLoaded to
 * SceneManager.sceneLoaded. On every load, OnSceneLoaded makes a Globals object if none is set,
 * runs the builder for the scene's name, then fills the scripts that builder recorded. Builders
 * create GameObjects through Make, add game scripts through Script, which records each one in the
 * shared scripts list, and assign the references those scripts need. Fill runs after every builder
 * and gives each still-null public field a blank object, so explicit wiring must happen before it.
 * The list is emptied at the end of each load.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

// The start: when a scene is loaded, creates its objects, adds the scripts and wires their fields,
// as the game's Unity scenes do. Blank objects stand in for the art.
public static class SceneStart
{
    /// <summary>
    /// Filled by Script during one scene's build and read by OnSceneLoaded's final Fill pass. Only
    /// components added through Script ever get blank objects for their unset fields.
    /// </summary>
    static readonly List<Component> scripts = new List<Component>();

    /// <summary>
    /// One row per settings tab: the first name is the tab's button and the rest are made under
    /// that button. Each name is looked up as a field of SettingsMenu, so a name that matches a
    /// field is assigned and any other becomes a plain GameObject.
    /// </summary>
    static readonly string[][] SettingsTabs = {
        new[] { "TargetBut", "TextHeader", "minTargetInput", "maxTargetInput" },
        new[] { "TimerBut", "TextHeader", "TimedGameToggle", "TimedGame", "Last30Toggle", "SpeedupAllToggle" },
        new[] { "BulletsBut", "TextHeader", "LockedGameBulletsText", "LimitedBullets", "Player1Bullets", "Player2Bullets",
            "player1BulletSpeed", "P1BulletSpeedTextVal", "player2BulletSpeed", "P2BulletSpeedTextVal", "upgradeBulletSpeedText" },
        new[] { "GameObjectsBut", "TextHeader", "access6_10_text", "IsAmmoToggle", "IsResetScoreToggle", "IsChgTargetToggle",
            "ButtonNum1", "ButtonNum2", "ButtonNum3", "ButtonNum4", "ButtonNum5", "ButtonNum6", "ButtonNum7", "ButtonNum8",
            "ButtonNum9", "ButtonNum10", "upgradeNumberObjText" },
        new[] { "GamePlayBut", "TextHeader", "GamePlayLocked", "SymbolStrike", "GamePlayOption1", "GamePlayOption1Header",
            "GamePlayOption1Text", "GamePlayOption2", "GamePlayOption2Header", "GamePlayOption2Text", "GamePlayOption2L",
            "GamePlayOption2LHeader", "GamePlayOption2LText", "GamePlayOption3", "GamePlayOption3Header", "GamePlayOption3Text" },
    };

    // The fields of the players' touch buttons, and the names the scripts check them by; lanes 0-3, then fire.
    static readonly string[] TouchFields = { "touchDivide", "touchMultiply", "touchPlus", "touchMinus", "touchFire" };
    /// <summary>
    /// Paired by index with TouchFields: i = 2 sets field touchPlus to an object named TouchPlus
    /// for player one, or TouchPlus2 for player two.
    /// </summary>
    static readonly string[] TouchNames = { "TouchDivide", "TouchMultiplication", "TouchPlus", "TouchMinus", "TouchFire" };

    /// <summary>
    /// Order matters. Prefabs gives entries from index 14 on (Amo, Reset, ChgTarget, SwitchObject)
    /// a FadeInOutSprite, and Spawner reads Num1 to Num10 by building the name from a number.
    /// </summary>
    static readonly string[] FallingObjects = { "Num1", "Num2", "Num3", "Num4", "Num5", "Num6", "Num7", "Num8", "Num9", "Num10",
        "AddSymbol", "MinusSymbol", "MultiplySymbol", "DivideSymbol", "Amo", "Reset", "ChgTarget", "SwitchObject" };

    /// <summary>
    /// Registers the handler once. A scene loaded before this runs gets no objects built for it.
    /// </summary>
    [RuntimeInitializeOnLoadMethod]
    static void OnGameStart()
    {
        SceneManager.sceneLoaded += OnSceneLoaded;
    }

    static void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        // This Globals is not added through Script, so Fill never gives its fields blanks.
        if (Globals.instanace == null)
            new GameObject("Globals").AddComponent<Globals>();

        // A scene name not listed here builds nothing except Globals, and the Fill pass below then
        // has nothing to do.
        if (scene.name == "IxnoRaIntro")
            Script<IxnoRaIntro>(Make("IxnoRaIntro", null));
        else if (scene.name == "Game_Over_Restart")
            Menu();
        else if (scene.name == "SplashScreenCountDown_part2")
            Countdown();
        else if (scene.name == "MainGame")
            MainGame();
        else if (scene.name == "OnboardFirstTimeStart")
            Onboarding();

        // Runs after every builder, so explicit wiring always wins, and each script's blanks go
        // under its own object. RestartGame and RestartOrMenu were already filled under their
        // panels, so this pass only retries fields whose type Blank cannot make.
        foreach (Component script in scripts)
            Fill(script, script.transform);
        // Emptied so the next load fills only its own new scripts.
        scripts.Clear();
    }

    static void Menu()
    {
        GameObject canvas = Make("Canvas", null);
        RestartOrMenu menu = Script<RestartOrMenu>(canvas);
        RestartGame restart = Script<RestartGame>(canvas);
        menu.RestartPanel = Make("RestartPanel", canvas.transform);
        menu.SettingsPanel = Make("SettingsPanel", canvas.transform);
        menu.UpgradePanel = Make("UpgradePanel", canvas.transform);
        menu.TournamentPanel = Make("TournamentPanel", canvas.transform);
        menu.GamePlayDescPanel = Make("GamePlayDescPanel", canvas.transform);
        // At this point the canvas's only children are the five panels, so every panel starts
        // hidden.
        foreach (Transform panel in canvas.transform)
            panel.gameObject.SetActive(false);
        // Made after the panels are hidden, so it sits inside an inactive RestartPanel.
        // GameObject.Find, which the host uses for a slider click, finds it only after
        // RestartPanel is activated. Both scripts share this one slider.
        menu.BlitzSlider = Make("BlitzModeSlider", menu.RestartPanel.transform).AddComponent<Slider>();
        restart.BlitzModeSlider = menu.BlitzSlider;
        // Filled here so that leftover blanks go under RestartPanel and UpgradePanel rather than
        // under the canvas, where the final pass would put them.
        Fill(restart, menu.RestartPanel.transform);
        Fill(menu, menu.UpgradePanel.transform);

        SettingsMenu settings = Script<SettingsMenu>(Make("SettingsMenu", menu.SettingsPanel.transform));
        foreach (string[] tab in SettingsTabs)
        {
            // Each tab[0] must name a SettingsMenu field of a Component type: for any other name
            // Blank returns a GameObject or null, and the cast or the .transform call then throws.
            Transform button = ((Component)Blank(settings, tab[0], settings.transform)).transform;
            // TextHeader comes up in every tab, so each tab gets its own header object, but the
            // field is set again each time and ends pointing at the GamePlayBut tab's header.
            for (int i = 1; i < tab.Length; i++)
                Blank(settings, tab[i], button);
        }
        Script<TournamentIntro>(Make("TournamentIntro", menu.TournamentPanel.transform));
    }

    static void Countdown()
    {
        Script<SplashFadeInCountdown>(Make("SplashFadeInCountdown", null));
        SplashPgAndroidWebgl pages = Script<SplashPgAndroidWebgl>(Make("SplashPgAndroidWebgl", null));
        // AdvImage1 is added through Make rather than Script, so its unset fields stay null.
        pages.Adv1 = Make("Adv1", pages.transform, 0, 0, typeof(RawImage), typeof(AdvImage1));
    }

    static void MainGame()
    {
        // Built first because the players, blockers and spawner below take their references from
        // this dictionary.
        Dictionary<string, GameObject> prefabs = Prefabs();
        Stage();

        GameObject player1 = Player("Player1", -10);
        Player1Movement p1 = Script<Player1Movement>(player1);
        p1.Bullet1Prefab = prefabs["Bullet1"];
        p1.SmokePuffPrefab = prefabs["SmokePuff"];
        p1.GreenBlast = prefabs["GreenBlast"];
        p1.Bullet1CountText = Make("Bullet1CountText", player1.transform).AddComponent<Text>();
        // Player one's buttons go at x = -13, left of its body at -10, with no suffix on the
        // names.
        TouchButtons(p1, -13, "");
        Script<Player1Sprite>(player1);
        FreezeClamp1 clamp1 = Script<FreezeClamp1>(player1);
        clamp1.FreezeClamp = Make("FreezeClamp1", player1.transform, -10, -1, typeof(SpriteRenderer));
        // The chained assignment gives one Text to both FreezeTimeP1.Freeze1Timer and the clamp's
        // FreezeCounterLabel.
        clamp1.FreezeCounterLabel = Script<FreezeTimeP1>(Make("FreezeTimeP1", null)).Freeze1Timer = Make("Freeze1Timer", null).AddComponent<Text>();
        // Bullet1Text shares player one's count Text instead of getting its own.
        Script<Bullet1Text>(player1).P1BulletCountText = p1.Bullet1CountText;

        Player2Movement p2 = Player2(prefabs);
        FreezeClamp2 clamp2 = Script<FreezeClamp2>(p2.gameObject);
        clamp2.FreezeClamp = Make("FreezeClamp2", p2.transform, 10, -1, typeof(SpriteRenderer));
        clamp2.FreezeCounterLabel = Script<FreezeTimeP2>(Make("FreezeTimeP2", null)).Freeze2Timer = Make("Freeze2Timer", null).AddComponent<Text>();

        BulletIconsP1 icons1 = Script<BulletIconsP1>(Make("BulletIconsP1", null));
        // Side -1 places player one's icons on the left, at x from -6 to -10.5.
        icons1.bulletCountIcons = BulletIcons(icons1, -1);
        icons1.GreenSmoke = Make("GreenSmoke", icons1.transform);
        // The smoke objects start hidden. GameObject.Find and FindObjectsOfType skip them until
        // something activates them.
        icons1.GreenSmoke.SetActive(false);
        BulletIconsP2 icons2 = Script<BulletIconsP2>(Make("BulletIconsP2", null));
        icons2.bulletCountIcons = BulletIcons(icons2, 1);
        icons2.RedSmoke = Make("RedSmoke", icons2.transform);
        icons2.RedSmoke.SetActive(false);

        // Placed at (0, 7), the same height as the spawner.
        CheckScoreVsTarget check = Script<CheckScoreVsTarget>(Make("CheckScoreVsTarget", null, 0, 7));
        check.GenNumBlocker = prefabs["GenNumBlocker"];
        check.WinnerMsg1 = Make("WinnerMsg1", check.transform).AddComponent<Text>();
        check.WinnerMsg2 = Make("WinnerMsg2", check.transform).AddComponent<Text>();
        check.WinnerMsg1GameObject = check.WinnerMsg1.gameObject;
        check.WinnerMsg2GameObject = check.WinnerMsg2.gameObject;
        check.CountdownSmoke = Make("CountdownSmoke", check.transform);
        check.CountdownSmoke.SetActive(false);
        check.ChangeTargetSmoke = Make("ChangeTargetSmoke", check.transform);
        check.ChangeTargetSmoke.SetActive(false);

        Script<AssignGridNumbers>(Make("AssignGridNumbers", null));
        Script<GridNumbers>(Make("GridNumbers", null));
        Script<ClampTextGrid>(Make("ClampTextGrid", null));
        PauseScript pause = Script<PauseScript>(Make("PauseScript", null));
        pause.PuaseMenuUI = Make("PauseMenu", pause.transform);
        pause.PuaseMenuUI.SetActive(false);
        Script<LoadSplashScreen>(pause.gameObject);
        Spawner("RandomNumber", prefabs);
        // The pond has a collider but no Rigidbody. It can only receive OnCollisionEnter from an
        // overlapping object that has one, such as a falling object cloned from the prefabs.
        Script<PondSplashSound>(Make("Pond", null, 0, -3, typeof(BoxCollider)));
    }

    static void Onboarding()
    {
        Dictionary<string, GameObject> prefabs = Prefabs();
        Stage();
        Player2Movement p2 = Player2(prefabs);
        // Only onboarding creates this score Text. In MainGame the field is left for Fill.
        p2.Player2Score = Make("Player2Score", p2.transform).AddComponent<Text>();

        IntroTextPrinting intro = Script<IntroTextPrinting>(Make("IntroTextPrinting", null));
        intro.RandomNumberGen = Spawner("RandomNumberGen", prefabs);
        intro.RandomNumberGen2 = Spawner("RandomNumberGen2", prefabs);
        intro.P2Score = p2.Player2Score.gameObject;
        // Both spawners and the score start inactive, so the finders skip them until something
        // turns them on.
        intro.RandomNumberGen.SetActive(false);
        intro.RandomNumberGen2.SetActive(false);
        intro.P2Score.SetActive(false);
        Script<IntroArrowsAppear>(Make("IntroArrowsAppear", null));
    }

    // The camera, and the screen's middle that splits the players' touches.
    static void Stage()
    {
        // The camera is tagged MainCamera and pulled back to z = -10, while everything else stays
        // at z = 0.
        GameObject camera = Make("Main Camera", null, 0, 0, typeof(Camera));
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 0, -10);
        Make("TargetWords", null, 0, 8);
    }

    static GameObject Player(string name, float x)
    {
        // A player has a collider but no Rigidbody.
        return Make(name, null, x, -1, typeof(SpriteRenderer), typeof(BoxCollider));
    }

    static Player2Movement Player2(Dictionary<string, GameObject> prefabs)
    {
        GameObject player2 = Player("Player2", 10);
        Player2Movement p2 = Script<Player2Movement>(player2);
        p2.Bullet2Prefab = prefabs["Bullet2"];
        p2.SmokePuffPrefab = prefabs["SmokePuff"];
        p2.RedBlast = prefabs["RedBlast"];
        TouchButtons(p2, 13, "2");
        Script<Player2Sprite>(player2);
        return p2;
    }

    // Each player's buttons beside it, away from the other: one a lane, and fire below them.
    static void TouchButtons(Component mover, float x, string suffix)
    {
        // Lanes go upward from y = -1: for i = 0 to 3, y = -1 + 2i gives -1, 1, 3 and 5, and fire
        // sits below them at -3. The x is -13 for player one and 13 for player two.
        for (int i = 0; i < TouchFields.Length; i++)
        {
            float y = i < 4 ? -1 + 2 * i : -3;
            Set(mover, TouchFields[i], Make(TouchNames[i] + suffix, null, x, y, typeof(SpriteRenderer), typeof(BoxCollider)));
            // Each Back copy sits at the same spot with a sprite but no collider, so a ray cast
            // there can only hit the front button.
            Set(mover, TouchFields[i] + "Back", Make(TouchNames[i] + suffix + "Back", null, x, y, typeof(SpriteRenderer)));
        }
    }

    static GameObject[] BulletIcons(Component icons, float side)
    {
        // Icon i lies at x = side × (6 + 0.5i), so for side 1 the icons run from 6 to 10.5 at y =
        // -5.
        var bulletIcons = new GameObject[10];
        for (int i = 0; i < bulletIcons.Length; i++)
            bulletIcons[i] = Make(icons.name + "Icon" + (i + 1), icons.transform, side * (6 + 0.5f * i), -5, typeof(SpriteRenderer));
        // rend1 to rend3 must exist as public fields on the script, or Set throws.
        Set(icons, "rend1", bulletIcons[0].GetComponent<Renderer>());
        Set(icons, "rend2", bulletIcons[1].GetComponent<Renderer>());
        Set(icons, "rend3", bulletIcons[2].GetComponent<Renderer>());
        return bulletIcons;
    }

    static GameObject Spawner(string name, Dictionary<string, GameObject> prefabs)
    {
        RandomNumber spawner = Script<RandomNumber>(Make(name, null, 0, 7));
        // Sets RandomNum1 to RandomNum10 by reflection from the prefabs Num1 to Num10.
        for (int i = 1; i <= 10; i++)
            Set(spawner, "RandomNum" + i, prefabs["Num" + i]);
        spawner.RandomAdd = prefabs["AddSymbol"];
        spawner.RandomMinus = prefabs["MinusSymbol"];
        spawner.RandomMultiply = prefabs["MultiplySymbol"];
        spawner.RandomDivide = prefabs["DivideSymbol"];
        spawner.Amo = prefabs["Amo"];
        spawner.ResetOppScoreObject = prefabs["Reset"];
        spawner.ChangeTarget = prefabs["ChgTarget"];
        spawner.SwitchObject = prefabs["SwitchObject"];
        return spawner.gameObject;
    }

    // Objects kept out of the running scene under an inactive holder; Instantiate clones them into it.
    static Dictionary<string, GameObject> Prefabs()
    {
        var prefabs = new Dictionary<string, GameObject>();
        Transform holder = Make("Prefabs", null).transform;
        // Only the holder is inactive, so prefabs stay out of finders, physics and updates. A
        // clone made by Instantiate has no parent and copies the prefab's own active flag, so it
        // comes out active.
        holder.gameObject.SetActive(false);
        // Made before the falling objects, because each falling object's numberDestroy takes these
        // blasts.
        foreach (string name in new[] { "GreenBlast", "RedBlast", "BlueBlast", "SmokePuff" })
            prefabs[name] = Make(name, holder, 0, 0, typeof(SpriteRenderer), typeof(SelfDestroyScript));
        foreach (string name in FallingObjects)
        {
            prefabs[name] = Make(name, holder, 0, 0, typeof(SpriteRenderer), typeof(BoxCollider), typeof(Rigidbody));
            // Recorded by Script, so Fill later places blanks under this prefab. Those blanks
            // become part of the prefab and are cloned along with it.
            numberDestroy number = Script<numberDestroy>(prefabs[name]);
            number.GreenBlast = prefabs["GreenBlast"];
            number.RedBlast = prefabs["RedBlast"];
            number.SmokePuffPrefab = prefabs["SmokePuff"];
            if (Array.IndexOf(FallingObjects, name) >= 14)
                prefabs[name].AddComponent<FadeInOutSprite>();
        }
        // Bullets are told apart by their tags, and they carry colliders but no Rigidbody.
        prefabs["Bullet1"] = Make("Bullet1", holder, 0, 0, typeof(SpriteRenderer), typeof(BoxCollider));
        prefabs["Bullet1"].tag = "Bullet1Tag";
        Script<Bullet1>(prefabs["Bullet1"]).BlueBlast = prefabs["BlueBlast"];
        prefabs["Bullet2"] = Make("Bullet2", holder, 0, 0, typeof(SpriteRenderer), typeof(BoxCollider));
        prefabs["Bullet2"].tag = "Bullet2Tag";
        Script<Bullet2>(prefabs["Bullet2"]).BlueBlast = prefabs["BlueBlast"];
        prefabs["GenNumBlocker"] = Make("GenNumBlocker", holder, 0, 0, typeof(BoxCollider));
        return prefabs;
    }

    static GameObject Make(string name, Transform parent, float x = 0, float y = 0, params Type[] components)
    {
        var gameObject = new GameObject(name);
        // The parent is set before the position. The given x and y are used as they are, with z
        // always 0.
        gameObject.transform.parent = parent;
        gameObject.transform.position = new Vector3(x, y, 0);
        foreach (Type component in components)
            gameObject.AddComponent(component);
        return gameObject;
    }

    static T Script<T>(GameObject gameObject) where T : Component
    {
        // Only components added here are recorded for the Fill pass.
        T script = gameObject.AddComponent<T>();
        scripts.Add(script);
        return script;
    }

    static void Set(Component script, string field, object value)
    {
        // The field must be a public instance field of the script's own type: GetField gives null
        // otherwise, and SetValue then throws.
        script.GetType().GetField(field).SetValue(script, value);
    }

    // A blank object named after the field, of the field's type, under parent; a plain one where no field has the name.
    static object Blank(Component script, string name, Transform parent)
    {
        FieldInfo field = script.GetType().GetField(name);
        // Only GameObject, Component types, Material[] and Sprite get a value. For any other type,
        // such as int or string, this returns null and leaves the field unset.
        Type type = field == null ? typeof(GameObject) : field.FieldType;
        object value = null;
        if (type == typeof(GameObject))
            value = Make(name, parent);
        else if (typeof(Component).IsAssignableFrom(type))
            value = Make(name, parent).AddComponent(type);
        else if (type == typeof(Material[]))
            value = new[] { new Material(), new Material() };
        else if (type == typeof(Sprite))
            value = new Sprite();
        // A name with no matching field still gets its GameObject, but nothing is assigned.
        if (field != null && value != null)
            field.SetValue(script, value);
        return value;
    }

    // Gives each public field that the scene leaves unset a blank object, under parent.
    static void Fill(Component script, Transform parent)
    {
        // Value-type fields always box to something non-null, so they are skipped. Fields of types
        // Blank cannot make stay null after this.
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            if (field.GetValue(script) == null)
                Blank(script, field.Name, parent);
    }
}
