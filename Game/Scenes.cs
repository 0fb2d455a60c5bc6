using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The scenes as the editor holds them: the objects the scripts look up, under the names they use,
/// with the inspector fields wired. Art is blank placeholder sprites and sound is left out.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Engine.AddScene("Mirerel", Splash);
        Engine.AddScene("MainMenu", MainMenu);
        Engine.AddScene("Gridlock", () => Level());
        Engine.AddScene("TutorialLevel1", () => Tutorial(2));
        Engine.AddScene("TutorialLevel2", () => Tutorial(4));
        Engine.AddScene("TutorialLevel3", () => Tutorial(6));
        Engine.AddScene("BossLevel", () => Level(true));
    }

    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        go.transform.position = new Vector3(x, y, 0);
        return go;
    }

    static GameObject Prefab(string name, params Type[] components)
    {
        GameObject go = Engine.Prefab(name);
        foreach (Type type in components) go.AddComponent(type);
        return go;
    }

    static Text Label(string name, GameObject parent, string text = "")
    {
        Text label = Obj(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Image Picture(string name, GameObject parent)
    {
        return Obj(name, parent).AddComponent<Image>();
    }

    static void Button(string name, GameObject parent, Action onClick, bool isDefault = false)
    {
        GameObject go = Obj(name, parent);
        go.AddComponent<Button>().onClick.AddListener(onClick);
        if (isDefault) go.tag = "defaultButton";
    }

    static GameObject Box(GameObject go, float width, float height)
    {
        go.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
        return go;
    }

    static void Splash()
    {
        GameObject splash = Obj("Mirerel");
        splash.AddComponent<SpriteRenderer>();
        splash.AddComponent<Mirerel>().team = new Sprite("team");
    }

    static void MainMenu()
    {
        Obj("EventSystem").AddComponent<EventSystem>();
        StartManager menu = Obj("StartManager").AddComponent<StartManager>();
        menu.main = Obj("MainPanel");
        Button("Start", menu.main, menu.OnClickStart, true);
        Button("Game", menu.main, menu.OnClickGame);
        Button("Credits", menu.main, menu.OnClickCredit);
        Button("How", menu.main, menu.OnClickHow);
        Button("Quit", menu.main, menu.OnClickQuit);
        menu.confirm = Obj("ConfirmPanel");
        Button("Yes", menu.confirm, menu.OnClickConfirmY);
        Button("No", menu.confirm, menu.OnClickConfirmN, true);
        menu.credit = Obj("CreditPanel");
        Button("Back", menu.credit, menu.OnClickBack, true);
        menu.how = Obj("HowPanel");
        Button("Back", menu.how, menu.OnClickBack, true);
    }

    /// <summary>
    /// A level scene: camera, board, lanes, spell effects, HUD, pause overlay, countdown and
    /// shield, with the prefabs that GameManager and the player spawn.
    /// </summary>
    static GameManager Level(bool boss = false)
    {
        GameObject cam = Obj("Main Camera");
        cam.tag = "MainCamera";
        cam.transform.position = new Vector3(0, 0, -10);
        cam.AddComponent<Camera>();
        ScreenShake shake = cam.AddComponent<ScreenShake>();
        Obj("EventSystem").AddComponent<EventSystem>();

        GameObject managerObject = Obj("GameManager");
        GameManager manager = managerObject.AddComponent<GameManager>();
        managerObject.AddComponent<GridController>().grid1 = Prefab("Grid", typeof(Grid));
        shake.g_mgr = manager;

        GameObject prompt = Prefab("B", typeof(Animator));
        GameObject[] prompts = { prompt, Prefab("X", typeof(Animator)), Prefab("Y", typeof(Animator)) };
        GameObject burst = Prefab("burst", typeof(ButtonParticleEffect));
        GameObject soul = Prefab("soul", typeof(SoulMove));
        TextMesh timer = Prefab("Timer", typeof(TextMesh)).GetComponent<TextMesh>();
        GameObject Enemy(string name, params Type[] kind)
        {
            GameObject enemy = Box(Prefab(name, typeof(SpriteRenderer), typeof(AudioSource), typeof(AttackButtons)), 1, 1);
            enemy.tag = "Enemy";
            AttackButtons buttons = enemy.GetComponent<AttackButtons>();
            buttons.btns = prompts;
            buttons.redBurst = buttons.blueBurst = buttons.yellowBurst = burst;
            buttons.soul = soul;
            foreach (Type type in kind)
                if (enemy.AddComponent(type) is GroundAttack attack) attack.prefab_timer = timer;
            return enemy;
        }
        manager.enemyPrefab = new[] { Enemy("Enemy", typeof(Animator), typeof(Enemy), typeof(GroundAttack)).GetComponent<Enemy>() };
        manager.f_enemyPrefab = new[]
        {
            Enemy("f_enemies", typeof(Animator), typeof(FlyingEnemy), typeof(SkyUGAttack)).GetComponent<FlyingEnemy>(),
            Enemy("worm", typeof(Animator), typeof(FlyingEnemy), typeof(SkyUGAttack)).GetComponent<FlyingEnemy>(),
        };
        manager.t_enemyPrefab = new[] { Enemy("TutorialE", typeof(Animator), typeof(TutorialEnemies), typeof(GroundAttack)).GetComponent<TutorialEnemies>() };
        manager.ft_enemyPrefab = new[]
        {
            Enemy("TutorialFly", typeof(Animator), typeof(TutorialFly), typeof(SkyUGAttack)).GetComponent<TutorialFly>(),
            Enemy("TutorialUG", typeof(Animator), typeof(TutorialFly), typeof(SkyUGAttack)).GetComponent<TutorialFly>(),
        };
        manager.atkbtns = new AttackButtons[0];

        GameObject crystal = Box(Prefab("Crystal", typeof(CrystalBehaviour), typeof(SpriteRenderer), typeof(ParticleSystem), typeof(ParticleSystemRenderer)), 1, 1);
        crystal.tag = "Crystal";
        CrystalBehaviour gem = crystal.GetComponent<CrystalBehaviour>();
        gem.mat = new Material(Shader.Find("Particles/Additive"));
        manager.crystalPrefab = new[] { gem, gem, gem, gem, gem, gem };
        manager.crystal1 = manager.crystal2 = manager.crystal3 = manager.crystal4 = manager.crystal5 = manager.crystal6 = gem;

        GameObject player = Prefab("Player", typeof(PlayerController), typeof(PlayerSpell), typeof(PlayerAnimation), typeof(SpriteRenderer), typeof(Animator), typeof(AudioSource));
        PlayerController controller = player.GetComponent<PlayerController>();
        controller.attackFX = Obj("attackFX", player);
        controller.attackFX.AddComponent<SpriteRenderer>();
        controller.shield = Prefab("shield", typeof(Animator));
        PlayerSpell spell = player.GetComponent<PlayerSpell>();
        spell.spriteArray = new[] { new Sprite("spell0"), new Sprite("spell1"), new Sprite("spell2"), new Sprite("spell3"), new Sprite("spell4") };
        GameObject explosion = Box(Prefab("explo", typeof(ExplodeBehavior)), 40, 40);
        explosion.GetComponent<ExplodeBehavior>().deathTime = 1;
        spell.explode = spell.explode1 = explosion;
        manager.playerPrefab = controller;

        // hitCheck spans one side of a lane, from its crystal to its spawn cell.
        manager.hitbox = Box(Obj("hitCheck", null, 9.8f, -0.03f), 16, 10);
        Box(Obj("top", null, 0, 12.5f), 0.1f, 8);
        Box(Obj("middle", null, 0, 0), 0.1f, 8);
        Box(Obj("bottom", null, 0, -12.5f), 0.1f, 8);
        string[] lanes = { "sky", "ground", "ug" };
        for (int row = 0; row < 3; row++)
        {
            Box(Obj(lanes[row] + "_Left", null, -9.8f, 12.47f - row * 12.5f), 1, 1);
            Box(Obj(lanes[row] + "_Right", null, 9.8f, 12.47f - row * 12.5f), 1, 1);
        }
        foreach (string lane in new[] { "Top", "Mid", "Bot" })
        {
            Obj("ClockFX" + lane);
            Obj("ClockColor" + lane).AddComponent<SpriteRenderer>();
        }
        Picture("Spell", null);
        Obj("SpellChamber").AddComponent<Animator>();
        Label("spellTxt", null).gameObject.AddComponent<Animator>();
        Picture("spellFX", null).gameObject.AddComponent<Animator>();
        Obj("soulIcon", null, -8, 6);

        GameObject hud = Obj("HUD");
        GUIController gui = hud.AddComponent<GUIController>();
        gui.g_mgr = manager;
        gui.pHPText = Label("HP", hud);
        gui.plane = Label("Plane", hud);
        gui.combo = Label("Combo", hud);
        gui.highCombo = Label("BestCombo", hud);
        gui.timeElapsed = Label("Time", hud);
        gui.souls = Label("Souls", hud);
        gui.up = Picture("Up", hud);
        gui.down = Picture("Down", hud);
        gui.highHit = Picture("BestHit", hud);
        gui.hitImg = Picture("Hit", hud);
        gui.combogo = gui.combo.gameObject;

        PauseManager pause = Obj("PauseManager").AddComponent<PauseManager>();
        pause.manager = manager;
        pause.pauseMenu = Obj("PauseMenu");
        pause.pause = Obj("PausePanel", pause.pauseMenu);
        Button("Resume", pause.pause, pause.OnClickResume, true);
        Button("Quit", pause.pause, pause.OnClickQuit);
        Button("How", pause.pause, pause.OnClickHow);
        pause.confirm = Obj("ConfirmPanel", pause.pauseMenu);
        Button("Yes", pause.confirm, pause.OnClickConfirmY);
        Button("No", pause.confirm, pause.OnClickResume, true);
        pause.how = Obj("HowPanel", pause.pauseMenu);
        Button("Back", pause.how, pause.OnClickResume, true);

        GameObject countdown = Obj("PreStart");
        countdown.AddComponent<Animator>();
        PreStartAnimation preStart = countdown.AddComponent<PreStartAnimation>();
        preStart.prepre = countdown;
        preStart.PreStart = Label("Countdown", countdown);

        GameObject shieldButton = Obj("Shield");
        AbilityShield shield = shieldButton.AddComponent<AbilityShield>();
        shield.areaTarget = Ability.AreaTarget.Player;
        shield.game_manager = manager;
        shieldButton.AddComponent<Button>().onClick.AddListener(shield.Activate);
        if (boss)
        {
            // The boss's egg has no Animator; each spawn position lies in the hit range of one
            // lane side: ground right and left, sky right and left, underground right and left.
            BossManager bird = Obj("BossManager").AddComponent<BossManager>();
            bird.egg = Enemy("BossAura");
            bird.birdHead = Prefab("birdHead", typeof(SpriteRenderer));
            bird.ashPortal = Prefab("ashPortal", typeof(SpriteRenderer));
            bird.spawnPos = new GameObject[6];
            for (int i = 0; i < 6; i++)
                bird.spawnPos[i] = Obj("spawnPos" + i, null, i % 2 == 0 ? 6 : -6, new[] { -0.03f, 12.47f, -12.53f }[i / 2]);
            Obj("Boss").AddComponent<BossController>();
        }
        return manager;
    }

    /// <summary>
    /// A level scene with the tutorial's hint panel, arrows, d-pad and button icons, holding only the
    /// crystals the tutorial places.
    /// </summary>
    static void Tutorial(int crystals)
    {
        GameManager manager = Level();
        manager.crystalPrefab = manager.crystalPrefab[..crystals];
        TutorialManager tutorial = Obj("TutorialManager").AddComponent<TutorialManager>();
        tutorial.panel = Obj("HelpPanel");
        tutorial.help = Label("Help", tutorial.panel);
        tutorial.upArrow = Obj("UpArrow");
        tutorial.upArrow.SetActive(false);
        tutorial.downArrow = Obj("DownArrow");
        tutorial.dPadUp = Obj("dPadUp", tutorial.panel);
        tutorial.dPadLeft = Obj("dPadLeft", tutorial.panel);
        tutorial.dPadRight = Obj("dPadRight", tutorial.panel);
        tutorial.dPadDown = Obj("dPadDown", tutorial.panel);
        tutorial.x = Obj("xIcon", tutorial.panel);
        tutorial.y = Obj("yIcon", tutorial.panel);
        tutorial.b = Obj("bIcon", tutorial.panel);
        tutorial.a = Obj("aIcon", tutorial.panel);
    }
}
