/*
 * Runs one arena level. Awake reads the saved level number, activates that level's object and
 * applies the chosen outfit, sword and upgrade points to the player. Start resets the score
 * counters, counts Enemy-tagged objects and shows either the tutorial or, through StartLevel, the
 * fight info panel, whose Ok button starts every EnemySpawn. Update watches the static kill
 * counter and runs ILevelUp once it reaches the enemy total, and the player's death runs
 * ILevelFailed. The level-up screens add to the saved total score, and NextLevel stores the next
 * level number and reloads the scene so that Awake picks it up.
 */
using System.Collections;
using Invector.CharacterController;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GamePlay : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; Tutorial reaches StartLevel through it.
    /// </summary>
    public static GamePlay instance;

    public enum SceneType { Arena1, Arena2 };

    public SceneType _sceneType;

    [Separator("Levels")]
    //Level System
    [Space]
    public bool SetPrefs;
    public int tutorialActive;
    private bool isComplete;
    /// <summary>
    /// A 1-based index into levels that also drives the reward rules on multiples of 3 and the boss
    /// rule on multiples of 5.
    /// </summary>
    public static int levelNo = 1;
    
    public int lvl_no = 1;
    
    [System.Serializable]
    public class Levels
    {
        public string name;
        public GameObject item;
    }

    public Levels[] levels = new Levels[2];

    private int pId;


    /// <summary>
    /// Static counters reset in Start; Update compares _countEnemies with the enemy total found in
    /// Start.
    /// </summary>
    public static int _lvlScore, _countEnemies;

    private int _totalScore, _totalEneimes;
    
    //Set Player Character
    [Separator("Players")]
    [Space]
    public GameObject player;
    public GameObject sword;
    public Material Weapon2;

    [Separator("Canvases")]
    public GameObject pnlLevelUp;
    public GameObject pnlFailed;
    public GameObject pnlPause;
    public GameObject WinControls;
    public GameObject pnlMain;
    public GameObject pnlFightInfo;
    public GameObject pnlLoading;
    public GameObject pnlLvlUpRate;
    public GameObject tutorial;

    [Separator("Text")]
    public Text txt_LvlUp;
    public Text txt_enemyAmount, txt_enemyLevel, txt_levelNo;
    public Text txt_bossFight;
    public Text txt_skillPoints;
    Transform Pos;
    private GameObject[] _enemies;

    private string Message;
    
    private int outfitIndex, swordIndex;
    private InAppScriptable InApp;

    /// <summary>
    /// Static, so the count carries across scene loads; Start uses it for its every-third-load
    /// cycle.
    /// </summary>
    public static int chartboost;

    public static int ad;




    void Awake()
    {
        instance = this;

        // Written before Start reads it, so the inspector value decides whether the tutorial shows
        // on this load.
        PlayerPrefs.SetInt("Tutorial", tutorialActive);
        if (SetPrefs)
        {
            // Arena1 stores its progress under LevelNo and the other arena under LevelNum, so the
            // two arenas advance separately; with SetPrefs set, lvl_no replaces the saved value
            // before it is read.
            if(_sceneType == SceneType.Arena1)
                PlayerPrefs.SetInt("LevelNo", lvl_no);
            else
                PlayerPrefs.SetInt("LevelNum", lvl_no);
        }

        if (_sceneType == SceneType.Arena1)
            levelNo = PlayerPrefs.GetInt("LevelNo", 1);
        else
            levelNo = PlayerPrefs.GetInt("LevelNum", 1);

        // levelNo must lie between 1 and levels.Length; level 3 activates levels[2].
        levels[levelNo - 1].item.SetActive(true);

        InApp = Resources.Load("InAppSetting", typeof(InAppScriptable)) as InAppScriptable;
        outfitIndex = PlayerPrefs.GetInt("OutfitIndex");
        swordIndex = PlayerPrefs.GetInt("SwordIndex");

        //Set Player
        player.GetComponentInChildren<SkinnedMeshRenderer>().material = InApp.outfits[outfitIndex].mat;
        sword.GetComponentInChildren<MeshFilter>().mesh = InApp.swords[swordIndex].mesh;

        // Each sword attack point adds 5 damage, so a sword with 4 points adds 20.
        sword.GetComponent<vMeleeWeapon>().damage.damageValue += InApp.swords[swordIndex].attackPoint * 5;

        // Each saved point adds 20, so 3 health points raise maxHealth by 60.
        player.GetComponent<vThirdPersonController>().maxHealth += PlayerPrefs.GetInt("HealthPoints") * 20;
        player.GetComponent<vThirdPersonController>().maxStamina += PlayerPrefs.GetInt("StaminaPoints") * 20;
        // The player's death fails the level.
        player.GetComponent<vThirdPersonController>().onDead.AddListener(delegate { StartCoroutine(ILevelFailed()); });

        // Swords at index 9 and above also switch to the Weapon2 material.
        if (swordIndex > 8)
        {
            sword.GetComponentInChildren<MeshRenderer>().material = Weapon2;
        }

        WinControls.SetActive(false);
    }

    void Start()
    {
        // Counter 0 shows an interstitial and becomes 1. The next two loads step it to 2 and then
        // to 3, which wraps to 0, so an ad shows on every third load.
        if (chartboost == 0)
        {
            ConsoliAds.Instance.ShowInterstitial(1);
            chartboost = 1;
        }
        else
        {
            chartboost++;
            if (chartboost == 3)
            {
                chartboost = 0;
            }
        }

        Time.timeScale = 1;
        _countEnemies = _lvlScore = 0;

        _totalScore = PlayerPrefs.GetInt("TotalScore");

        _lvlScore = 0;

        // Counted only here. If no Enemy-tagged object exists, the total is 0 and Update completes
        // the level on its first frame.
        _enemies = GameObject.FindGameObjectsWithTag("Enemy");
        _totalEneimes = _enemies.Length;

        int tut = PlayerPrefs.GetInt("Tutorial");
        print("Tutorial: " + tut);
        // A stored value below 1 shows the tutorial panel, and the Tutorial component calls
        // StartLevel later.
        if (tut < 1)
        {
            pnlMain.SetActive(false);
            tutorial.SetActive(true);
        }
        else
        {
            StartCoroutine(StartLevel(1f));
        }
    }

    // Update is called once per frame
    void Update()
    {
        // isComplete makes this fire once; without it, ILevelUp would start again on every frame.
        if (_countEnemies >= _totalEneimes && !isComplete)
        {
            print("Level complete");
            isComplete = true;
            StartCoroutine(ILevelUp());
        }
    }

    public IEnumerator StartLevel(float time)
    {
        yield return new WaitForSeconds(1);
        // Marks the tutorial as done before the fight info panel appears.
        PlayerPrefs.SetInt("Tutorial", 1);
        tutorial.SetActive(false);
        FightInfo();
    }

    public IEnumerator ILevelUp()
    {
        // Both movement axes are switched off, so the player stands still through the win
        // sequence.
        player.GetComponent<vMeleeCombatInput>().horizontalInput.useInput = false;
        player.GetComponent<vMeleeCombatInput>().verticallInput.useInput = false;
        yield return new WaitForSeconds(1.5f);
        pnlMain.SetActive(false);
        WinControls.SetActive(false);

        GlobalAudioPlayer.PlaySFX("LevelUp");

        yield return new WaitForSeconds(2f);
        // Every third level grants 2 skill points. At level 15 both this branch and the rating
        // branch below apply.
        if (levelNo % 3 == 0 && levelNo != 1)
        {

            ConsoliAds.Instance.ShowInterstitial(2);

            PlayerPrefs.SetInt("SkillPoints", PlayerPrefs.GetInt("SkillPoints") + 2);
            txt_skillPoints.text = "2";
        }
        else
        {
            txt_skillPoints.text = "0";
        }
        // Every fifth level shows the rating panel instead of the reward here; ILevelUpRate grants
        // the score once that panel is dismissed.
        if (levelNo % 5 == 0 && levelNo != 1)
        {
            Camera.main.GetComponent<UnityStandardAssets.ImageEffects.BlurOptimized>().enabled = true;
            pnlLvlUpRate.SetActive(true);
        }
        else
        {
            // Random.Range with int arguments excludes the upper bound, so each level adds 8 to 12
            // points.
            _lvlScore += Random.Range(8, 13);
            // Saves the sum and then reads it back, so _totalScore matches the stored total.
            PlayerPrefs.SetInt("TotalScore", _totalScore + _lvlScore);
            _totalScore = PlayerPrefs.GetInt("TotalScore");
            txt_LvlUp.text = _lvlScore.ToString();
            Camera.main.GetComponent<UnityStandardAssets.ImageEffects.BlurOptimized>().enabled = true;
            pnlLevelUp.SetActive(true);
        }
    }

    public IEnumerator ILevelFailed()
    {
        yield return new WaitForSeconds(0.5f);
        pnlMain.SetActive(false);
        WinControls.SetActive(false);
        Camera.main.GetComponent<UnityStandardAssets.ImageEffects.BlurOptimized>().enabled = true;
        GlobalAudioPlayer.PlaySFX("LevelFail");
        yield return new WaitForSeconds(1.5f);
        print("Level Fail");


        pnlFailed.SetActive(true);
    }

    public IEnumerator ILevelUpRate()
    {
        _lvlScore += Random.Range(8, 13);
        yield return new WaitForSeconds(0.5f);
        PlayerPrefs.SetInt("TotalScore", _totalScore + _lvlScore);

        _totalScore = PlayerPrefs.GetInt("TotalScore");
        txt_LvlUp.text = _lvlScore.ToString();
        Camera.main.GetComponent<UnityStandardAssets.ImageEffects.BlurOptimized>().enabled = true;
        pnlLevelUp.SetActive(true);
    }

    public void PlaySound()
    {
        GlobalAudioPlayer.PlaySFX("ButtonStart");
    }
    //Buttons
    public void Pause()
    {
        PlaySound();
        // A tiny nonzero time scale all but halts gameplay while the pause panel shows; Resume
        // restores 1.
        Time.timeScale = 0.00099f;
        pnlMain.SetActive(false);
        WinControls.SetActive(false);
        Camera.main.GetComponent<UnityStandardAssets.ImageEffects.BlurOptimized>().enabled = true;
        pnlPause.SetActive(true);
    }

    public void Rate()
    {
        PlaySound();
    }

    public void Resume()
    {
        PlaySound();
        Time.timeScale = 1;
        pnlPause.SetActive(false);
        Camera.main.GetComponent<UnityStandardAssets.ImageEffects.BlurOptimized>().enabled = false;
        pnlMain.SetActive(true);
        WinControls.SetActive(true);
    }

    public void Restart()
    {
        // Uses the same every-third cycle as Start, kept in its own static counter.
        if (ad == 0)
        {
            ConsoliAds.Instance.ShowInterstitial(3);
            ad = 1;
        }
        else
        {
            ad++;
            if (ad == 3)
            {
                ad = 0;
            }
        }
        PlaySound();
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void Village()
    {
        PlaySound();
        SceneManager.LoadScene("Village");
    }

    public void Temple()
    {
        PlaySound();
        SceneManager.LoadScene("Temple");
    }

    public void CancelRate()
    {
        PlaySound();
        pnlLvlUpRate.SetActive(false);
        StartCoroutine(ILevelUpRate());
    }

    public void LvlUpRate()
    {
        Rate();
        PlaySound();
        pnlLvlUpRate.SetActive(false);
        StartCoroutine(ILevelUpRate());
    }

    public void NextLevel()
    {
        // Levels 3, 6, 9 and so on show an interstitial here in addition to the one in ILevelUp.
        if(levelNo % 3 == 0)
        {
            ConsoliAds.Instance.ShowInterstitial(2);
        }
        PlaySound();
        pnlLevelUp.SetActive(false);
        pnlLoading.SetActive(true);
        // The loading panel stays up for one second before MarkLevelCompleted runs.
        Invoke("MarkLevelCompleted", 1);
    }

    private void MarkLevelCompleted()
    {
        levelNo++;
        // Wraps after 25, so finishing level 25 stores 1.
        if (levelNo > 25)
        {
            levelNo = 1;
        }

        if (_sceneType == SceneType.Arena1)
            PlayerPrefs.SetInt("LevelNo", levelNo);
        else
            PlayerPrefs.SetInt("LevelNum", levelNo);
        // Reloading by build index lets Awake read the stored number and activate the next level
        // object.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    void FightInfo()
    {
        txt_levelNo.text = "# " + levelNo;

        // Multiples of 5 are boss fights: the boss label replaces the enemy count and enemy level.
        if (levelNo % 5 == 0)
        {
            txt_bossFight.enabled = true;
            txt_enemyAmount.gameObject.SetActive(false);
            txt_enemyLevel.gameObject.SetActive(false);
        }
        else
        {
            txt_enemyAmount.text = _totalEneimes.ToString();
            // Needs at least one Enemy-tagged object carrying EnemyLevel; the first one found
            // stands for all of them.
            txt_enemyLevel.text = _enemies[0].GetComponent<EnemyLevel>()._enemyLevel.Level.ToString();
        }
        Camera.main.GetComponent<UnityStandardAssets.ImageEffects.BlurOptimized>().enabled = true;
        pnlFightInfo.SetActive(true);
    }

    public void Ok()
    {
        PlaySound();
        pnlFightInfo.SetActive(false);
        Camera.main.GetComponent<UnityStandardAssets.ImageEffects.BlurOptimized>().enabled = false;
        pnlMain.SetActive(true);
        WinControls.SetActive(true);

        // Enemies start spawning only after the player dismisses this panel.
        EnemySpawn[] _spawner = FindObjectsOfType(typeof(EnemySpawn)) as EnemySpawn[];
        for (int i = 0; i < _spawner.Length; i++)
        {
            _spawner[i].StartLevel();
        }
    }

}
