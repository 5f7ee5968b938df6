/*
 * Plays the game's scripts end to end. Each xUnit fact starts a scene through Host.Start and
 * drives it with command strings that Do hands one by one to Program.Do. It then checks game
 * objects, UI text and sprites, PlayerPrefs, and the lines the game printed to the console. All
 * tests share process-wide state: the Host, PlayerPrefs, static GamePlay counters and the
 * redirected Console. For that reason the assembly turns off parallel runs. Printed lines build up
 * over the whole test, across any further Host.Start calls, so Count gives totals since the test
 * began.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Invector.CharacterController;
using PigeonCoopToolkit.Effects.Trails;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The game's jobs, each played through the example's scenes with a player's commands.
public class JobTests
{
    /// <summary>
    /// Scene arguments for Host.Start. In these tests Village is the hub, Arena1 holds the tutorial
    /// and Arena2 the fights.
    /// </summary>
    const int Village = 1, Arena1 = 3, Arena2 = 4;
    readonly StringWriter printed = new StringWriter();

    /// <summary>
    /// A static constructor runs once, before the first test instance is built, so the scenes are
    /// registered a single time for the whole run.
    /// </summary>
    static JobTests()
    {
        Scenes.Register();
    }

    /// <summary>
    /// xUnit builds a fresh instance for every fact, so this runs before each test. Wiping
    /// PlayerPrefs makes every test begin with no coins, levels or skill points unless it sets
    /// them. Pointing Console at this instance's writer keeps earlier tests' lines out of Count.
    /// </summary>
    public JobTests()
    {
        PlayerPrefs.DeleteAll();
        Console.SetOut(printed);
    }

    static void Do(params string[] commands)
    {
        foreach (string command in commands) Program.Do(command);
    }

    static GameObject Find(string name) { return GameObject.Find(name); }
    static string Text(string name) { return Find(name).GetComponent<Text>().text; }
    static string Sprite(string name) { return Find(name).GetComponent<Image>().sprite.name; }
    static bool Blurred() { return Camera.main.GetComponent<BlurOptimized>().enabled; }
    /// <summary>
    /// Counts printed lines that equal the given text exactly. Multiline lets ^ and $ anchor at
    /// each line, the optional \r accepts Windows line ends, and Regex.Escape makes characters such
    /// as ? and . in a link match literally. A longer line never counts, so Count("Attack") ignores
    /// "Attack: pressed".
    /// </summary>
    int Count(string line) { return Regex.Matches(printed.ToString(), "^" + Regex.Escape(line) + "\r?$", RegexOptions.Multiline).Count; }

    /// <summary>
    /// Plays one fight to its end. The fight-info panel is up after the first wait, Ok starts the
    /// wave, each named enemy takes a 1000-point hit, and the last wait lets the level end.
    /// </summary>
    static void WinLevel(params string[] enemies)
    {
        Do("wait 1.1", "click Ok");
        foreach (string enemy in enemies) Do("hit " + enemy + " 1000");
        Do("wait 4");
    }

    [Fact]
    public void LaunchOpensTheVillageWithTheSavedSettingsAndSkills()
    {
        // Saved values are set before Host.Start so the start screen reads them. With no scene
        // argument the village scene line is expected once by the end of the 2.1 wait.
        PlayerPrefs.SetInt("SkillPoints", 3);
        Host.Start();
        Do("wait 2.1");
        Assert.Equal(1, Count("scene Village"));
        Assert.NotNull(Find("MainPanel"));
        Assert.Equal(0.7f, GameStart.ins.musicSlider.value);
        Assert.Equal(0.9f, GameStart.ins.soundSlider.value);
        Assert.Equal("3", GameStart.ins.txt_SkillPoints.text);
    }

    [Fact]
    public void MenuDropsDownRatesExitsAndRestarts()
    {
        Host.Start(Village);
        // Each click of DropDownButton toggles the main panel's animator state and the button's
        // sprite: first MainPanel with PushUp, then MainPanelR with PullDown.
        Do("click DropDownButton", "wait 1", "show MainPanel");
        Assert.Equal(1, Count("MainPanel: state MainPanel"));
        Assert.Equal("PushUp", Sprite("DropDownButton"));
        Do("click DropDownButton", "wait 1", "show MainPanel");
        Assert.Equal(1, Count("MainPanel: state MainPanelR"));
        Assert.Equal("PullDown", Sprite("DropDownButton"));
        Do("click Rate", "click More");
        // Rate and More print the same store link, hence two matching lines.
        Assert.Equal(2, Count("open https://play.google.com/store/apps/details?id=com.example.swordgame"));
        Do("click Exit", "wait 1");
        Assert.NotNull(Find("ExitPanel"));
        Do("click ExitNo", "wait 1");
        Assert.Null(Find("ExitPanel"));
        Assert.NotNull(Find("MainPanel"));
        Do("key Escape", "wait 1");
        Assert.NotNull(Find("ExitPanel"));
        Do("click ExitYes");
        Assert.True(Host.quit);
        // ExitYes sets Host.quit but the scene keeps running, so the test can go on with ExitNo,
        // Settings and Restart.
        Do("click ExitNo", "wait 1", "click Settings", "wait 1", "click Restart");
        Assert.NotNull(Find("LoadingPanel"));
        Do("wait 1");
        // Two lines: one from Host.Start and one from Restart's reload.
        Assert.Equal(2, Count("scene Village"));
    }

    [Fact]
    public void SettingsSetTheMusicAndSoundVolumes()
    {
        Host.Start(Village);
        Do("click Settings", "wait 1", "slide musicSlider 0.5", "slide soundSlider 0.5", "show Music", "click SettingBack");
        // After SettingBack the chosen volumes are expected in the GameSettings asset that
        // Resources.Load returns.
        GameSettings settings = Resources.Load("GameSettings", typeof(GameSettings)) as GameSettings;
        Assert.Equal(0.5f, settings.MusicVolume);
        Assert.Equal(0.5f, settings.SFXVolume);
        Assert.Equal(1, Count("Music: volume 0.4"));
        Assert.Equal(1, Count("sound ButtonStart volume 0.5"));
    }

    [Fact]
    public void SwordShopSellsASwordForItsPrice()
    {
        PlayerPrefs.SetInt("TotalScore", 120);
        Host.Start(Village);
        Do("enter Player SwordShop", "click btnSwordShop", "wait 1");
        Assert.Equal("120", Text("txt_swordShopCoins"));
        Do("click Next1");
        Assert.Equal("Sword2", Sprite("imageForSwordSprites"));
        Assert.Equal("2", Text("txtAttackPoint"));
        Assert.Equal("100", Text("txtSwordPrice"));
        // Buying Sword2 at its price of 100 takes the 120 coins down to 20 and saves Sword2 as
        // owned (1).
        Do("click btnSwordBuy");
        Assert.Equal("20", Text("txt_swordShopCoins"));
        Assert.Equal(1, PlayerPrefs.GetInt("Sword2"));
        Do("click btnSwordTake");
        Assert.Null(Find("SwordShopPanel"));
    }

    [Fact]
    public void OutfitShopSellsAnOutfitThatTakeDresses()
    {
        PlayerPrefs.SetInt("TotalScore", 300);
        Host.Start(Village);
        Do("enter Player OutfitShop", "click btnOutfitShop", "wait 1", "click Next0");
        Assert.Equal("20", Text("txthealthPoint"));
        // The outfit reached by Next0 costs all 300 coins, so buying it leaves 0.
        Do("click btnOutfitBuy");
        Assert.Equal("0", Text("txt_outfitShopCoins"));
        Do("click btnOutfitTake");
        Assert.Null(Find("OutfitShopPanel"));
        Assert.Equal("Outfit2", Find("Body").GetComponent<SkinnedMeshRenderer>().material.name);
    }

    [Fact]
    public void RewardedVideoAddsCoinsToBothShops()
    {
        Host.Start(Village);
        Do("enter Player SwordShop", "click btnSwordShop", "wait 1", "click Next1", "click GetCoins");
        Assert.Equal(1, Count("ad rewarded video rewardedVideo"));
        // The reward starts from zero coins, since prefs were wiped, and shows 150 in both shop
        // panels. Buying the 100-coin sword then leaves 50.
        Assert.Equal("150", Text("txt_swordShopCoins"));
        Assert.Equal("150", GameStart.ins.txt_outfitShopCoins.text);
        Do("click btnSwordBuy");
        Assert.Equal("50", Text("txt_swordShopCoins"));
    }

    [Fact]
    public void ChestOpensTheSkillPointsThatMoveToHealthOrStamina()
    {
        PlayerPrefs.SetInt("SkillPoints", 2);
        Host.Start(Village);
        Do("enter Player Action", "click btnAction", "wait 2", "show Chest");
        Assert.NotNull(Find("SkillPointPanel"));
        Assert.Equal(1, Count("Chest: state ChestClose"));
        // Each AddPoints click moves one of the two skill points, one to health and one to
        // stamina. That leaves 0 and saves HealthPoints as 1.
        Do("click AddPoints1", "click AddPoints2");
        Assert.Equal("0", Text("txt_SkillPoints"));
        Assert.Equal("1", Text("txt_HP"));
        Assert.Equal("1", Text("txt_SP"));
        Assert.Equal(1, PlayerPrefs.GetInt("HealthPoints"));
    }

    [Fact]
    public void TravelPlaysTheArenaOrGoesToTheOtherHub()
    {
        Host.Start(Village);
        Do("enter Player Travel", "wait 1");
        // Standing in the Travel trigger turns off the player's horizontal movement input.
        Assert.False(Find("Player").GetComponent<vMeleeCombatInput>().horizontalInput.useInput);
        Do("click Play");
        Assert.Equal(1, Count("scene Arena1"));
        // Restarts the village mid-test. Count still sees the first run's lines, which hold no
        // Temple scene line.
        Host.Start(Village);
        Do("enter Player Travel", "wait 1", "click ChangeLocation", "click Next2");
        Assert.Equal("Temple", Sprite("sceneImage"));
        Do("click Go", "wait 2");
        Assert.Equal(1, Count("ad interstitial 0"));
        Assert.Equal(1, Count("scene Temple"));
        // The default of -1 tells an unsaved index apart from a saved 0.
        Assert.Equal(0, PlayerPrefs.GetInt("SwordIndex", -1));
    }

    [Fact]
    public void ArenaStartAppliesTheSavedLevelOutfitSwordAndSkills()
    {
        PlayerPrefs.SetInt("LevelNum", 4);
        PlayerPrefs.SetInt("OutfitIndex", 2);
        PlayerPrefs.SetInt("SwordIndex", 9);
        PlayerPrefs.SetInt("HealthPoints", 3);
        PlayerPrefs.SetInt("StaminaPoints", 1);
        // GamePlay.chartboost is static and keeps its value from earlier tests, since wiping
        // PlayerPrefs does not touch it. It is zeroed before the start that is expected to print
        // an interstitial.
        GamePlay.chartboost = 0;
        Host.Start(Arena2);
        Do("wait 0.1");
        Assert.NotNull(Find("Level4"));
        // Saved OutfitIndex 2 and SwordIndex 9 are expected to show as Outfit3 and Sword10, one
        // past the index, with the blade on the Weapon2 material.
        Assert.Equal("Outfit3", Find("Body").GetComponent<SkinnedMeshRenderer>().material.name);
        Assert.Equal("Sword10", Find("Blade").GetComponent<MeshFilter>().mesh.name);
        Assert.Equal("Weapon2", Find("Blade").GetComponent<MeshRenderer>().material.name);
        Assert.Equal(60, Find("Sword").GetComponent<vMeleeWeapon>().damage.damageValue);
        vThirdPersonController player = Find("Player").GetComponent<vThirdPersonController>();
        Assert.Equal(160, player.currentHealth);
        Assert.Equal(120, player.currentStamina);
        Assert.Equal(1, Count("ad interstitial 1"));
    }

    [Fact]
    public void InterstitialsShowOnOneStartAndOneRestartInThree()
    {
        GamePlay.chartboost = 0;
        GamePlay.ad = 0;
        Host.Start(Arena2);
        // The first start plus three Pause-Restart rounds make four starts. With both static
        // counters zeroed, the test expects two "ad interstitial 1" lines and one "ad interstitial
        // 3" line among them.
        for (int i = 0; i < 3; i++) Do("click Pause", "click PauseRestart");
        Do("wait 0.1");
        Assert.Equal(2, Count("ad interstitial 1"));
        Assert.Equal(1, Count("ad interstitial 3"));
    }

    [Fact]
    public void TutorialShowsItsTipsInOrderThenStartsTheLevel()
    {
        Host.Start(Arena1);
        Do("wait 0.1");
        Assert.Equal("Walk with the left stick", Text("txtTip"));
        // Clicking a tip's button hides its item and shows the next item with its own tip text.
        // After the last tip and a wait, the tutorial is gone and the fight info is up.
        Do("click Tip0", "wait 1");
        Assert.Null(Find("Item0"));
        Assert.NotNull(Find("Item1"));
        Assert.Equal("Swing with the attack button", Text("txtTip"));
        Do("click Tip1", "wait 1", "click Tip2", "wait 2");
        Assert.Null(Find("tutorial"));
        Assert.NotNull(Find("pnlFightInfo"));
        Host.Start(Arena1);
        // Skip jumps past every tip, and the fight info is up 1.1 after it.
        Do("wait 0.1", "click Skip", "wait 1.1");
        Assert.NotNull(Find("pnlFightInfo"));
    }

    [Fact]
    public void FightInfoShowsTheWaveAndOkStartsIt()
    {
        Host.Start(Arena2);
        Do("wait 1.1");
        Assert.Equal("# 1", Text("txt_levelNo"));
        Assert.Equal("2", Text("txt_enemyAmount"));
        Assert.Equal("1", Text("txt_enemyLevel"));
        // The camera blur stays on while the fight info is shown and goes off once Ok starts the
        // wave. On level 1 the wave has two enemies of level 1 at 100 health.
        Assert.True(Blurred());
        Do("click Ok");
        Assert.Null(Find("pnlFightInfo"));
        Assert.False(Blurred());
        Assert.Equal(100, Find("Enemy1").GetComponent<vCharacter>().currentHealth);
    }

    [Fact]
    public void KillingEveryEnemyCompletesTheLevel()
    {
        PlayerPrefs.SetInt("TotalScore", 5);
        Host.Start(Arena2);
        WinLevel("Enemy1");
        // With Enemy2 still alive, the level-up panel has not appeared.
        Assert.Null(Find("pnlLevelUp"));
        Do("hit Enemy2 1000", "wait 4");
        // The level reward varies within 8 to 12 points, so the test reads it from the panel and
        // checks it was added to the saved 5. A reward of 10, say, saves 15. Level 1 earns no
        // skill points.
        int points = int.Parse(Text("txt_LvlUp"));
        Assert.InRange(points, 8, 12);
        Assert.Equal(5 + points, PlayerPrefs.GetInt("TotalScore"));
        Assert.Equal("0", Text("txt_skillPoints"));
        Assert.Equal(1, Count("sound LevelUp volume 0.9"));
    }

    [Fact]
    public void EveryThirdLevelAddsTwoSkillPoints()
    {
        // Level 3 is a third level, so winning it gives two skill points, saved as well as shown.
        PlayerPrefs.SetInt("LevelNum", 3);
        Host.Start(Arena2);
        WinLevel("Enemy1", "Enemy2");
        Assert.Equal("2", Text("txt_skillPoints"));
        Assert.Equal(2, PlayerPrefs.GetInt("SkillPoints"));
        Assert.Equal(1, Count("ad interstitial 2"));
    }

    [Fact]
    public void NextLevelReloadsWithTheNextLevel()
    {
        Host.Start(Arena2);
        WinLevel("Enemy1", "Enemy2");
        Do("click NextLevel");
        Assert.NotNull(Find("pnlLoading"));
        Do("wait 1");
        Assert.Equal(2, Count("scene Arena2"));
        // With LevelNum unsaved the arena plays level 1, and Next Level saves 2 before reloading
        // Arena2.
        Assert.Equal(2, PlayerPrefs.GetInt("LevelNum"));
        Assert.NotNull(Find("Level2"));
    }

    [Fact]
    public void BossLevelAsksToRateFirstAndTheLastLevelWrapsToTheFirst()
    {
        // Level 25 is a boss level. The fight info shows the boss text instead of an enemy count,
        // and winning brings the rate panel in place of the level-up panel.
        PlayerPrefs.SetInt("LevelNum", 25);
        Host.Start(Arena2);
        Do("wait 1.1");
        Assert.True(Find("txt_bossFight").GetComponent<Text>().enabled);
        Assert.Null(Find("txt_enemyAmount"));
        WinLevel("Boss");
        Assert.NotNull(Find("pnlLvlUpRate"));
        Assert.Null(Find("pnlLevelUp"));
        Do("click Rate", "wait 0.5");
        // After Rate, the saved total holds the 8 to 12 reward on a total that was wiped to 0.
        Assert.InRange(PlayerPrefs.GetInt("TotalScore"), 8, 12);
        // Next Level from level 25 wraps LevelNum back to 1.
        Do("click NextLevel", "wait 1");
        Assert.Equal(1, PlayerPrefs.GetInt("LevelNum"));
        Assert.NotNull(Find("Level1"));
    }

    [Fact]
    public void PlayersDeathFailsTheLevel()
    {
        Host.Start(Arena2);
        // A 1000-point hit kills the player once the wave has started.
        Do("wait 1.1", "click Ok", "hit Player 1000", "wait 2");
        Assert.NotNull(Find("pnlFailed"));
        Assert.True(Blurred());
        Assert.Equal(1, Count("sound LevelFail volume 0.9"));
    }

    [Fact]
    public void PauseNearlyStopsTheGameAndResumeRestoresIt()
    {
        Host.Start(Arena2);
        Do("wait 0.1", "click Pause");
        // Pause sets the time scale to 0.00099 rather than 0. The test expects a 2-second wait to
        // leave the fight info hidden, though it appears after 1.1 unpaused.
        Assert.Equal(0.00099f, Time.timeScale);
        Assert.NotNull(Find("pnlPause"));
        Do("wait 2");
        Assert.Null(Find("pnlFightInfo"));
        Do("click Resume");
        Assert.Equal(1, Time.timeScale);
        Assert.NotNull(Find("pnlMain"));
        Assert.Null(Find("pnlPause"));
    }

    [Fact]
    public void RestartVillageAndTempleLeaveTheArena()
    {
        Host.Start(Arena2);
        // Restart reloads Arena2, giving the second Arena2 line, and Village leaves for the hub.
        // The later start checks that the failed panel's Temple button leaves as well.
        Do("click Pause", "click PauseRestart", "click Pause", "click PauseVillage");
        Assert.Equal(2, Count("scene Arena2"));
        Assert.Equal(1, Count("scene Village"));
        Host.Start(Arena2);
        Do("wait 0.1", "hit Player 1000", "wait 2", "click FailedTemple");
        Assert.Equal(1, Count("scene Temple"));
    }

    [Fact]
    public void HudBarsEaseTowardHealthAndStamina()
    {
        Host.Start(Arena2);
        // A 50-point hit leaves the health bar between half and nearly full half a second later,
        // and lower again after another half second, yet not below 0.5 at either check. The bar
        // moves toward the new health over time instead of jumping. Stamina stays full.
        Do("wait 0.1", "hit Player 50", "wait 0.5");
        float first = Find("HealthBar").GetComponent<Image>().fillAmount;
        Do("wait 0.5");
        float second = Find("HealthBar").GetComponent<Image>().fillAmount;
        Assert.InRange(first, 0.5f, 0.99f);
        Assert.InRange(second, 0.5f, first - 0.01f);
        Assert.Equal(1, Find("StaminaBar").GetComponent<Image>().fillAmount);
    }

    [Fact]
    public void FpsCounterShowsOnlyWhenTheSettingsSaySo()
    {
        Host.Start(Arena2);
        Do("wait 1");
        Assert.Equal("FPS:60", Text("FPS"));
        // Starts again and switches the counter off in the GameSettings asset before the first
        // wait. After that wait the FPS object is expected to be gone.
        Host.Start(Arena2);
        ((GameSettings)Resources.Load("GameSettings", typeof(GameSettings))).showFPSCounter = false;
        Do("wait 0.1");
        Assert.Null(Find("FPS"));
    }

    [Fact]
    public void KillBoxDestroysThePlayerAndRestartsAfterTheFade()
    {
        Host.Start(Arena2);
        Do("enter Player KillBox");
        Assert.Null(Find("Player"));
        // Entering the kill box removes the player at once. The scene reloads between 0.6 and 0.7
        // later, giving the second Arena2 line.
        Do("wait 0.6");
        Assert.Equal(1, Count("scene Arena2"));
        Do("wait 0.1");
        Assert.Equal(2, Count("scene Arena2"));
    }

    [Fact]
    public void HitSoundsPlayAtTheCamera()
    {
        Host.Start(Arena2);
        // Each animation-event message sent to the player prints one hit sound at full volume.
        Do("send Player RightPunch", "send Player LeftPunch", "send Player Kick");
        Assert.Equal(1, Count("sound RPunch volume 1"));
        Assert.Equal(1, Count("sound LPunch volume 1"));
        Assert.Equal(1, Count("sound RKick volume 1"));
    }

    [Fact]
    public void TrailsEmitBetweenTheAnimationEvents()
    {
        Host.Start(Arena2);
        Do("send Sword TrailEmit", "send Foot TrailEmit");
        Assert.True(Find("Sword").GetComponent<SmokeTrail>().Emit);
        Assert.True(Find("Foot").GetComponent<Trail>().Emit);
        // The sword carries both a SmokeTrail and a Trail, and TrailStopEmit switches both off.
        Do("send Sword TrailStopEmit");
        Assert.False(Find("Sword").GetComponent<SmokeTrail>().Emit);
        Assert.False(Find("Sword").GetComponent<Trail>().Emit);
    }

    [Fact]
    public void CameraSwingsBehindAndAboveThePlayer()
    {
        Host.Start(Arena2);
        // After 4, the camera is expected about 10 units along negative x and 5 up. Its yaw is
        // near 90 degrees, which by LookAt's atan2(x, z) means it faces along positive x, toward
        // the player.
        Do("wait 4");
        Transform camera = Camera.main.transform;
        Assert.InRange(camera.position.x, -10.1f, -9.9f);
        Assert.InRange(camera.position.y, 4.9f, 5.1f);
        Assert.InRange(camera.eulerAngles.y, 89, 91);
    }

    [Fact]
    public void EffectIsGoneAfterItsLifeTime()
    {
        Host.Start(Arena2);
        // The Effect object lives between 1.9 and 2.0 after the start.
        Do("wait 1.9");
        Assert.NotNull(Find("Effect"));
        Do("wait 0.1");
        Assert.Null(Find("Effect"));
    }

    [Fact]
    public void UIButtonIsPressedFromPointerDownToUp()
    {
        Host.Start(Arena2);
        // show prints "Attack: pressed" only between press and release, and plain "Attack" after
        // release.
        Do("wait 1.1", "click Ok", "press Attack", "show Attack", "release Attack", "show Attack");
        Assert.Equal(1, Count("Attack: pressed"));
        Assert.Equal(1, Count("Attack"));
    }

    [Fact]
    public void HubRefusesABuyWithoutCoinsAndPointsWithoutSkillPoints()
    {
        Host.Start(Village);
        // With prefs wiped there are no coins. The 100-coin Sword2 buy is refused, coins stay 0,
        // the buy button remains and Sword2 is not saved.
        Do("enter Player SwordShop", "click btnSwordShop", "wait 1", "click Next1", "click btnSwordBuy");
        Assert.Equal("0", Text("txt_swordShopCoins"));
        Assert.NotNull(Find("btnSwordBuy"));
        Assert.Equal(0, PlayerPrefs.GetInt("Sword2"));
        // With no skill points, both AddPoints clicks change nothing.
        Do("enter Player Action", "click btnAction", "wait 2", "click AddPoints1", "click AddPoints2");
        Assert.Equal("0", Text("txt_SkillPoints"));
        Assert.Equal("0", Text("txt_HP"));
        Assert.Equal("0", Text("txt_SP"));
    }

    [Fact]
    public void BrowsingWrapsBothWays()
    {
        Host.Start(Village);
        // Prev1 from the first sword wraps to the last, Sword10. Next1 then wraps back to Sword1,
        // for which the take button shows.
        Do("enter Player SwordShop", "click btnSwordShop", "wait 1", "click Prev1");
        Assert.Equal("Sword10", Sprite("imageForSwordSprites"));
        Do("click Next1");
        Assert.Equal("Sword1", Sprite("imageForSwordSprites"));
        Assert.NotNull(Find("btnSwordTake"));
        // In the location picker, Prev2 from the village wraps to Temple, and Next2 comes back to
        // Village.
        Do("click SwordBack", "wait 1", "enter Player Travel", "wait 1", "click ChangeLocation", "click Prev2");
        Assert.Equal("Temple", Sprite("sceneImage"));
        Do("click Next2");
        Assert.Equal("Village", Sprite("sceneImage"));
    }
}
