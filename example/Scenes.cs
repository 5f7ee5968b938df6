// The game's scenes, built in code from its real classes as the editor's scene files would hold
// them: every field that the scripts read is set, every button calls its handler with the
// Inspector's argument, and a button that closes a panel sits directly under it. Art is a blank
// placeholder with a name.
using Invector.CharacterController;
using PigeonCoopToolkit.Effects.Trails;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public static class Scenes
{
    /// <summary>Registers the scenes in build order.</summary>
    public static void Register()
    {
        Host.AddScene("Loading", () => New("Loading").AddComponent<Loading>());
        Host.AddScene("Village", () => Hub("Arena1"));
        Host.AddScene("Temple", () => Hub("Arena2"));
        Host.AddScene("Arena1", () => Arena(GamePlay.SceneType.Arena1, 0));
        Host.AddScene("Arena2", () => Arena(GamePlay.SceneType.Arena2, 1));
    }

    static GameObject New(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        GameObject go = new GameObject(name);
        go.tag = tag;
        if (parent != null) go.transform.SetParent(parent.transform);
        go.SetActive(active);
        return go;
    }

    static T Add<T>(string name, GameObject parent = null) where T : Component, new()
    {
        return New(name, parent).AddComponent<T>();
    }

    static GameObject Click(string name, GameObject parent, UnityAction call, bool active = true)
    {
        Button button = Add<Button>(name, parent);
        button.onClick.AddListener(call);
        button.gameObject.SetActive(active);
        return button.gameObject;
    }

    static T Art<T>(string name) where T : Object, new()
    {
        T art = new T();
        art.name = name;
        return art;
    }

    // Both kinds of scene start with the sounds, the event system and the camera.
    static Camera Common()
    {
        // The game's list holds the music at entry 6.
        string[] sounds = { "ButtonStart", "LevelUp", "LevelFail", "", "", "", "Music" };
        Add<GlobalAudioPlayer>("GlobalAudioPlayer").AudioList = System.Array.ConvertAll(sounds, sound => new AudioItem { name = sound, clip = Art<AudioClip>(sound), volume = sound == "Music" ? 0.8f : 1 });
        Add<EventSystem>("EventSystem");
        Camera camera = Add<Camera>("Main Camera");
        camera.gameObject.tag = "MainCamera";
        camera.gameObject.AddComponent<BlurOptimized>().enabled = false;
        return camera;
    }

    static void Hub(string arena)
    {
        Common();
        Add<AudioSource>("Music");
        GameObject player = New("Player", tag: "Player");
        player.AddComponent<Collider>();
        PlayerController controller = player.AddComponent<PlayerController>();
        player.AddComponent<vThirdPersonController>();
        player.AddComponent<vMeleeCombatInput>();
        Add<SkinnedMeshRenderer>("Body", player);
        foreach (string zone in new[] { "Travel", "SwordShop", "OutfitShop", "Action" })
            New(zone, tag: zone).AddComponent<Collider>();
        controller.Chest = Add<Animator>("Chest").gameObject;

        GameStart game = Add<GameStart>("GameStart");
        game.levelToLoad = arena;
        game.player = player;
        game.PullDown = Art<Sprite>("PullDown");
        game.PushUp = Art<Sprite>("PushUp");
        game.sceneSprites = new[] { Art<Sprite>("Village"), Art<Sprite>("Temple") };

        GameObject main = game.MainPanel = Add<Animator>("MainPanel").gameObject;
        game.DropDownButton = Click("DropDownButton", main, game.DropDownMenu);
        game.DropDownButton.AddComponent<Image>().sprite = game.PullDown;
        Click("Settings", main, game.SettingOpen);
        Click("Rate", main, game.Rate);
        Click("More", main, game.More);
        Click("Exit", main, game.Exit);

        GameObject settings = game.SettingPanel = New("SettingPanel", active: false);
        game.musicSlider = Add<Slider>("musicSlider", settings);
        game.musicSlider.onValueChanged.AddListener(value => game.ChangeMusisVolume());
        game.soundSlider = Add<Slider>("soundSlider", settings);
        game.soundSlider.onValueChanged.AddListener(value => game.ChangeSoundVolume());
        Click("Restart", settings, game.Restart);
        Click("SettingBack", settings, game.MainScreen);

        GameObject exit = game.ExitPanel = New("ExitPanel", active: false);
        Click("ExitYes", exit, game.ExitYes);
        Click("ExitNo", exit, game.MainScreen);

        // Each shop opens on its first item, which the player owns.
        GameObject swords = game.SwordShopPanel = New("SwordShopPanel", active: false);
        game.txt_swordShopCoins = Add<Text>("txt_swordShopCoins", swords);
        game.imageForSwordSprites = Add<Image>("imageForSwordSprites", swords);
        game.imgSwordPrice = New("imgSwordPrice", swords, false);
        game.txtSwordPrice = Add<Text>("txtSwordPrice", game.imgSwordPrice);
        game.txtAttackPoint = Add<Text>("txtAttackPoint", swords);
        Click("Prev1", swords, () => game.Prev(1));
        Click("Next1", swords, () => game.Next(1));
        game.btnSwordBuy = Click("btnSwordBuy", swords, () => game.Buy(1), false);
        game.btnSwordTake = Click("btnSwordTake", swords, () => game.Take(1));
        Click("GetCoins", swords, game.GetCoins);
        Click("SwordBack", swords, game.MainScreen);

        GameObject outfits = game.OutfitShopPanel = New("OutfitShopPanel", active: false);
        game.txt_outfitShopCoins = Add<Text>("txt_outfitShopCoins", outfits);
        game.imageForOutfitSprites = Add<Image>("imageForOutfitSprites", outfits);
        game.imgOutfitPrice = New("imgOutfitPrice", outfits, false);
        game.txtOutfitPrice = Add<Text>("txtOutfitPrice", game.imgOutfitPrice);
        game.txthealthPoint = Add<Text>("txthealthPoint", outfits);
        Click("Prev0", outfits, () => game.Prev(0));
        Click("Next0", outfits, () => game.Next(0));
        game.btnOutfitBuy = Click("btnOutfitBuy", outfits, () => game.Buy(0), false);
        game.btnOutfitTake = Click("btnOutfitTake", outfits, () => game.Take(0));
        Click("GetCoins", outfits, game.GetCoins);
        Click("OutfitBack", outfits, game.MainScreen);

        GameObject travel = game.TravelPanel = New("TravelPanel", active: false);
        Click("Play", travel, game.PlayLevel);
        Click("ChangeLocation", travel, game.ChangeLocation);
        Click("TravelBack", travel, game.MainScreen);

        GameObject location = game.ChangeLocationPanel = New("ChangeLocationPanel", active: false);
        game.sceneImage = Add<Image>("sceneImage", location);
        game.sceneImage.sprite = game.sceneSprites[0];
        Click("Prev2", location, () => game.Prev(2));
        Click("Next2", location, () => game.Next(2));
        Click("Go", location, game.Go);
        Click("LocationBack", location, game.MainScreen);

        game.LoadingPanel = New("LoadingPanel", active: false);
        GameObject skills = game.SkillPointPanel = New("SkillPointPanel", active: false);
        game.txt_SkillPoints = Add<Text>("txt_SkillPoints", skills);
        game.txt_HP = Add<Text>("txt_HP", skills);
        game.txt_SP = Add<Text>("txt_SP", skills);
        Click("AddPoints1", skills, () => game.AddPoints(1));
        Click("AddPoints2", skills, () => game.AddPoints(2));
        Click("SkillBack", skills, game.MainScreen);

        game.vUI = New("vUI");
        controller.btnSwordShop = Click("btnSwordShop", null, game.SwordShop, false);
        controller.btnSwordShop.AddComponent<Animator>();
        controller.btnOutfitShop = Click("btnOutfitShop", null, game.OutfitShop, false);
        controller.btnOutfitShop.AddComponent<Animator>();
        controller.btnAction = Click("btnAction", null, controller.ChestOpen, false);
    }

    static void Arena(GamePlay.SceneType type, int tutorialActive)
    {
        Camera camera = Common();
        Add<UIManager>("UIManager");
        camera.transform.position = new Vector3(0, 1, -10);
        GameObject player = New("Player", tag: "Player");
        player.transform.eulerAngles = new Vector3(0, 90, 0);
        camera.gameObject.AddComponent<SmoothFollow>().target = player.transform;
        player.AddComponent<Collider>();
        player.AddComponent<vThirdPersonController>();
        player.AddComponent<vMeleeCombatInput>();
        HitSounds hits = player.AddComponent<HitSounds>();
        hits.RPunch = Art<AudioClip>("RPunch");
        hits.LPunch = Art<AudioClip>("LPunch");
        hits.RKick = Art<AudioClip>("RKick");
        Add<SkinnedMeshRenderer>("Body", player);
        GameObject sword = New("Sword", player);
        sword.AddComponent<vMeleeWeapon>().damage.damageValue = 10;
        MultiTrails multiTrails = sword.AddComponent<MultiTrails>();
        multiTrails.trail = sword.AddComponent<Trail>();
        multiTrails.smokeTrail = sword.AddComponent<SmokeTrail>();
        GameObject blade = New("Blade", sword);
        blade.AddComponent<MeshFilter>();
        blade.AddComponent<MeshRenderer>().material = Art<Material>("Weapon1");
        Trails footTrails = Add<Trails>("Foot", player);
        footTrails.trail = footTrails.gameObject.AddComponent<Trail>();
        GameObject killBox = New("KillBox");
        killBox.AddComponent<Collider>();
        killBox.AddComponent<KillBox>().RestartOnPlayerKill = true;
        Add<TimeToLive>("Effect").LifeTime = 2;

        GamePlay game = Add<GamePlay>("GamePlay");
        game._sceneType = type;
        game.tutorialActive = tutorialActive;
        game.player = player;
        game.sword = sword;
        game.Weapon2 = Art<Material>("Weapon2");
        game.levels = new GamePlay.Levels[25];
        for (int n = 1; n <= 25; n++)
        {
            // Every fifth level is one boss; the others are two enemies of the level's number.
            GameObject level = New("Level" + n, active: false);
            EnemySpawn spawn = level.AddComponent<EnemySpawn>();
            spawn.enemies = new GameObject[n % 5 == 0 ? 1 : 2];
            for (int i = 0; i < spawn.enemies.Length; i++)
            {
                GameObject enemy = spawn.enemies[i] = New(n % 5 == 0 ? "Boss" : "Enemy" + (i + 1), level, tag: "Enemy");
                vCharacter character = enemy.AddComponent<vCharacter>();
                character.enabled = false;
                character.maxHealth = n % 5 == 0 ? 300 : 100;
                enemy.AddComponent<EnemyLevel>()._enemyLevel.Level = n;
            }
            game.levels[n - 1] = new GamePlay.Levels { name = level.name, item = level };
        }

        GameObject main = game.pnlMain = New("pnlMain");
        Click("Pause", main, game.Pause);
        HUDController hud = main.AddComponent<HUDController>();
        hud.healthSlider = Add<Image>("HealthBar", main);
        hud.staminaSlider = Add<Image>("StaminaBar", main);
        Add<Text>("FPS", main).gameObject.AddComponent<FPSCounter>();
        game.WinControls = New("WinControls");
        Add<UIButton>("Attack", game.WinControls);

        GameObject info = game.pnlFightInfo = New("pnlFightInfo", active: false);
        game.txt_levelNo = Add<Text>("txt_levelNo", info);
        game.txt_enemyAmount = Add<Text>("txt_enemyAmount", info);
        game.txt_enemyLevel = Add<Text>("txt_enemyLevel", info);
        game.txt_bossFight = Add<Text>("txt_bossFight", info);
        game.txt_bossFight.text = "Boss fight";
        game.txt_bossFight.enabled = false;
        Click("Ok", info, game.Ok);

        GameObject levelUp = game.pnlLevelUp = New("pnlLevelUp", active: false);
        game.txt_LvlUp = Add<Text>("txt_LvlUp", levelUp);
        game.txt_skillPoints = Add<Text>("txt_skillPoints", levelUp);
        Click("NextLevel", levelUp, game.NextLevel);
        GameObject rate = game.pnlLvlUpRate = New("pnlLvlUpRate", active: false);
        Click("Rate", rate, game.LvlUpRate);
        Click("CancelRate", rate, game.CancelRate);

        GameObject failed = game.pnlFailed = New("pnlFailed", active: false);
        Click("FailedRestart", failed, game.Restart);
        Click("FailedVillage", failed, game.Village);
        Click("FailedTemple", failed, game.Temple);
        GameObject pause = game.pnlPause = New("pnlPause", active: false);
        Click("Resume", pause, game.Resume);
        Click("PauseRestart", pause, game.Restart);
        Click("PauseVillage", pause, game.Village);
        Click("PauseTemple", pause, game.Temple);
        game.pnlLoading = New("pnlLoading", active: false);

        GameObject tutorial = game.tutorial = New("tutorial", active: false);
        Tutorial guide = tutorial.AddComponent<Tutorial>();
        guide.txtTip = Add<Text>("txtTip", tutorial);
        string[] tips = { "Walk with the left stick", "Swing with the attack button", "Beat every enemy" };
        guide.guide = new Tutorial.Tips[tips.Length];
        for (int i = 0; i < tips.Length; i++)
        {
            int step = i;
            guide.guide[i] = new Tutorial.Tips { item = New("Item" + i, tutorial, false), UI_Element = Click("Tip" + i, tutorial, () => guide.Next(step), false), tutorialTip = tips[i] };
        }
        Click("Skip", tutorial, () => guide.Last(0));
    }
}
