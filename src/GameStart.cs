/*
 * Runs the main menu: it loads the GameSettings and InAppScriptable assets from Resources, then
 * lets the player browse, buy and equip outfits and swords, spend skill points, set volumes and
 * pick an arena. Coins, skill stats and item ownership are kept in PlayerPrefs, with ownership
 * stored as an int under each item's name, where nonzero means owned. Panels switch through the
 * ShowPanel and DefaultPanel coroutines, which hide or restore the main panel and toggle the
 * camera blur around a one-second wait. Arena1 saves the chosen outfit and sword indices to
 * PlayerPrefs just before the arena scene loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityStandardAssets.ImageEffects;
using System.Collections;

/// <summary>
/// Main Menu game script
/// </summary>
public class GameStart : MonoBehaviour {
	/// <summary>
	/// Singleton reference
	/// </summary>
	public static GameStart ins;
	[Separator("-- GUI Panels--")]
	public GameObject MainPanel;
	public GameObject SettingPanel;
	public GameObject ExitPanel;
	public GameObject SwordShopPanel;
	public GameObject OutfitShopPanel;
	public GameObject TravelPanel;
	public GameObject ChangeLocationPanel;
	public GameObject LoadingPanel;
	public GameObject SkillPointPanel;
	public GameObject vUI;
	[Separator("-- GUI Elements --")]
	public Text txt_swordShopCoins;
	public Text txt_outfitShopCoins;
	public GameObject DropDownButton;
	public Slider musicSlider;
	public Slider soundSlider;
	public Sprite PullDown;
	public Sprite PushUp;
	[Separator("-- GUI Text --")]
	public Text txt_SkillPoints;
    public Text txt_HP;
    public Text txt_SP;

    [Separator("-- Outfits Elements--")]
	public Image imageForOutfitSprites;
	public Text txtOutfitPrice;
    public Text txthealthPoint;
    public GameObject imgOutfitPrice;
	public GameObject btnOutfitBuy;
	public GameObject btnOutfitTake;

	[Separator("-- Sword Elements--")]
	public Image imageForSwordSprites;
	public Text txtSwordPrice;
	public Text txtAttackPoint;
	public GameObject imgSwordPrice;
	public GameObject btnSwordBuy;
	public GameObject btnSwordTake;

	/// <summary>
	/// Holds the last ownership flag read from PlayerPrefs; Next and Prev overwrite it each time
	/// they show an item.
	/// </summary>
	private int isPurchased;
	//active outfit and sword index
	private int outfitIndex;
	private int swordIndex;
	/// <summary>
	/// Index into sceneSprites; Go loads "Village" when it is 0 and "Temple" for any other value.
	/// </summary>
	private int sceneIndex;

	/// <summary>
	/// Mirror the PlayerPrefs keys SkillPoints, HealthPoints and StaminaPoints; SkillsStat reloads
	/// all three and AddPoints writes them back.
	/// </summary>
	private int _skillPoint;
	private int _hp;
    private int _sp;
    [Separator("-- Other --")]
	public GameObject player;
	//Game Settings
	private GameSettings settings;
	private InAppScriptable InApp;
	/// <summary>
	/// True while the drop-down main panel is pulled down; DropDownMenu flips it, and ShowPanel
	/// retracts the panel and resets it before opening another panel.
	/// </summary>
	private bool isPulled;
	/// <summary>
	/// Coin balance cached from the "TotalScore" key; Buy and ifVideoWatched re-read it after each
	/// write so the cache matches the stored value.
	/// </summary>
	private int _totalScore;
	public Sprite[] sceneSprites;
	public Image sceneImage;
	//LevelToLoad
	public string levelToLoad = "LevelSelection";

	/// <summary>
	/// Runs before Start, so settings and InApp are loaded before Start indexes InApp.outfits; ins
	/// is assigned here so other scripts can reach this menu.
	/// </summary>
	void Awake()
	{
		//Load settings 
		settings = Resources.Load("GameSettings", typeof(GameSettings)) as GameSettings;
		InApp = Resources.Load("InAppSetting", typeof(InAppScriptable)) as InAppScriptable;
		// The sliders take the stored volumes only when the GameSettings asset was found;
		// otherwise they keep their inspector values.
		if(settings != null)
		{
			musicSlider.value = settings.MusicVolume;
			soundSlider.value = settings.SFXVolume;
		}
		ins = this;
    }
	void Start ()
	{
        //PlayerPrefs for InApp Purchases
		isPurchased = 0;
		//time
		Time.timeScale = 1f;
		//getting total score points
		_totalScore = PlayerPrefs.GetInt("TotalScore");
		//set outfits and swords info
		imageForOutfitSprites.sprite = InApp.outfits[outfitIndex].sp;
        txthealthPoint.text = InApp.outfits[outfitIndex].healthPoint.ToString();
        txtOutfitPrice.text = InApp.outfits[outfitIndex].price.ToString();
		// Writing 1 under the names of the items at index 0 marks them owned, so browsing back to
		// them shows Take instead of Buy.
		PlayerPrefs.SetInt(InApp.outfits[outfitIndex].name, 1);
		PlayerPrefs.SetInt(InApp.swords[swordIndex].name, 1);
        SkillsStat();
	}
	void Update ()
	{
		// GetKeyDown fires once, on the frame the key goes down, so Exit runs once a press.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Exit();
		}
	}
	//play button sounds
	public void PlaySound()
	{
		GlobalAudioPlayer.PlaySFX("ButtonStart");
	}
	//load scene for start game
	public void PlayLevel()
	{
		PlaySound();
		SceneManager.LoadScene(levelToLoad);
	}
	//URL methods
	public void Rate()
	{
		PlaySound();
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.swordgame");
	}
	public void More()
	{
		PlaySound();
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.swordgame");
	}
	//back to main screen
	public void MainScreen()
	{
		PlaySound();
		// The panel to close is the parent of the clicked button, so this works from any panel
		// whose back button is a direct child of it.
		StartCoroutine(DefaultPanel(EventSystem.current.currentSelectedGameObject.transform.parent.gameObject));
	}
	//quit game
	public void Exit()
	{
		PlaySound();
		StartCoroutine(ShowPanel(ExitPanel));
	}
	public void ExitYes()
	{
		PlaySound();
		Application.Quit();
	}
	//setting GUI
	public void SettingOpen()
	{
		PlaySound();
		StartCoroutine(ShowPanel(SettingPanel));
	}
	//show sword shop GUI
	public void SwordShop()
	{
		PlaySound();
		print("SwordShop");
		// Plays the shop button's reverse animation and has PlayerController disable the button
		// after one second.
		PlayerController.ins.btnSwordShop.GetComponent<Animator>().Play("ShopBtnR");
		StartCoroutine(PlayerController.ins.WaitForDisable(PlayerController.ins.btnSwordShop, 1f));
		txt_swordShopCoins.text = _totalScore.ToString(); 
		StartCoroutine(ShowPanel(SwordShopPanel));
	}
	//show outift shop GUI
	public void OutfitShop()
	{
		PlaySound();
		PlayerController.ins.btnOutfitShop.GetComponent<Animator>().Play("ShopBtnR");
		StartCoroutine(PlayerController.ins.WaitForDisable(PlayerController.ins.btnOutfitShop, 1f));
		txt_outfitShopCoins.text = _totalScore.ToString();
		StartCoroutine(ShowPanel(OutfitShopPanel));
	}
	public void ChestInventory()
	{
		// Reloads the stats from PlayerPrefs first, so the panel shows the stored values.
		SkillsStat();
		StartCoroutine(ShowPanel(SkillPointPanel));
	}
	//show change location panel
	public void ChangeLocation()
	{
		PlaySound();
		ChangeLocationPanel.SetActive(true);
		// Hides the panel that holds the clicked button.
		EventSystem.current.currentSelectedGameObject.transform.parent.gameObject.SetActive(false);
	}
	//travel loading screen
	public void Loading()
	{
		LoadingPanel.SetActive(true);
	}
	//restart current scene
	public void Restart()
	{
		PlaySound();
		EventSystem.current.currentSelectedGameObject.transform.parent.gameObject.SetActive(false);
		Loading();
		// The one-second delay lets the loading panel appear before InvokeRestart reloads the
		// active scene by its build index.
		Invoke("InvokeRestart",1f);

	}
	void InvokeRestart()
	{
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
	}
	public void GetCoins()
	{
		PlaySound();
		ShowAd();
	}
	//travel to Arena1
	public void Arena1(string name)
	{
		PlaySound();
		Loading();
		// Stores the chosen indices for the arena scene; this file does not save them anywhere
		// else.
		PlayerPrefs.SetInt("OutfitIndex", outfitIndex);
		PlayerPrefs.SetInt("SwordIndex", swordIndex);
		EventSystem.current.currentSelectedGameObject.transform.parent.gameObject.SetActive(false);
		StartCoroutine(ArenaLoad(name));
	}
    IEnumerator ArenaLoad(string sceneName)
    {
        // The two-second wait keeps the loading panel on screen before the scene loads.
        yield return new WaitForSeconds(2f);
        SceneManager.LoadScene(sceneName);
    }

    /// <summary>
    /// i = 1 moves one skill point into health and i = 2 moves one into stamina; with no points
    /// left, or any other i, nothing changes. Example: SkillPoints 3 and HealthPoints 5 become 2
    /// and 6 after AddPoints(1), and SkillsStat then reloads and displays them.
    /// </summary>
    public void AddPoints(int i)
    {
        switch (i)
        {
            case 1: // Health Points
                if (_skillPoint > 0)
                {
                    _hp += 1;
                    _skillPoint -= 1;
                    PlayerPrefs.SetInt("HealthPoints", _hp);
                    PlayerPrefs.SetInt("SkillPoints", _skillPoint);
                    SkillsStat();
                }
                break;
            case 2: // Stamina Points  
                if (_skillPoint > 0)
                {
                    _sp += 1;
                    _skillPoint -= 1;
                    PlayerPrefs.SetInt("StaminaPoints", _sp);
                    PlayerPrefs.SetInt("SkillPoints", _skillPoint);
                    SkillsStat();
                }
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Missing keys read as 0, so a new player shows zero points everywhere.
    /// </summary>
    public void SkillsStat()
    {
        _skillPoint = PlayerPrefs.GetInt("SkillPoints", 0);
        _hp = PlayerPrefs.GetInt("HealthPoints", 0);
        _sp = PlayerPrefs.GetInt("StaminaPoints", 0);

        txt_SkillPoints.text = _skillPoint.ToString();
        txt_HP.text = _hp.ToString();
        txt_SP.text = _sp.ToString();
    }

    /// <summary>
    /// i picks the list: 0 for outfits, 1 for swords, 2 for arena scenes. The index wraps forward,
    /// so with four outfits index 3 becomes 0. For items, it then reads the ownership flag, where a
    /// missing key gives 0 and counts as not owned, and SwapInApp shows either the price and Buy or
    /// Take.
    /// </summary>
    public void Next(int i)
	{
		PlaySound();
		switch(i)
		{
			case 0:
			outfitIndex ++;
				if(outfitIndex > InApp.outfits.Length-1)
				{
					outfitIndex = 0;
				}
				imageForOutfitSprites.sprite = InApp.outfits[outfitIndex].sp;
				txthealthPoint.text = InApp.outfits[outfitIndex].healthPoint.ToString();
				txtOutfitPrice.text = InApp.outfits[outfitIndex].price.ToString();
				isPurchased = PlayerPrefs.GetInt(InApp.outfits[outfitIndex].name);
				if(isPurchased != 0)
				{
					SwapInApp(imgOutfitPrice,btnOutfitBuy,btnOutfitTake,true);
				}
				else
				{
					SwapInApp(imgOutfitPrice,btnOutfitBuy,btnOutfitTake,false);
				}
			break;
			case 1:
			swordIndex ++;
				if(swordIndex > InApp.swords.Length-1)
				{
					swordIndex = 0;
				}
				imageForSwordSprites.sprite = InApp.swords[swordIndex].sp;
				txtAttackPoint.text = InApp.swords[swordIndex].attackPoint.ToString();
				txtSwordPrice.text = InApp.swords[swordIndex].price.ToString();
				isPurchased = PlayerPrefs.GetInt(InApp.swords[swordIndex].name);
				if(isPurchased != 0)
				{
					SwapInApp(imgSwordPrice,btnSwordBuy,btnSwordTake,true);
				}
				else
				{
					SwapInApp(imgSwordPrice,btnSwordBuy,btnSwordTake,false);
				}
			break;
			case 2:
			sceneIndex ++;
				if(sceneIndex > sceneSprites.Length-1)
				{
					sceneIndex = 0;
				}
				sceneImage.sprite = sceneSprites[sceneIndex];
			break;
			default:
			break;
		}
	}
	/// <summary>
	/// Works like Next but steps backwards; index 0 wraps to Length-1, so with four swords it
	/// becomes 3.
	/// </summary>
	public void Prev(int i)
	{
		PlaySound();
		switch(i)
		{
			case 0:
			outfitIndex --;
				if(outfitIndex < 0)
				{
					outfitIndex = InApp.outfits.Length-1;
				}
				imageForOutfitSprites.sprite = InApp.outfits[outfitIndex].sp;
                txthealthPoint.text = InApp.outfits[outfitIndex].healthPoint.ToString();
				txtOutfitPrice.text = InApp.outfits[outfitIndex].price.ToString();
				isPurchased = PlayerPrefs.GetInt(InApp.outfits[outfitIndex].name);
				if(isPurchased != 0)
				{
					SwapInApp(imgOutfitPrice,btnOutfitBuy,btnOutfitTake,true);
				}
				else
				{
					SwapInApp(imgOutfitPrice,btnOutfitBuy,btnOutfitTake,false);
				}
			break;
			case 1:
			swordIndex --;
				if(swordIndex < 0)
				{
					swordIndex = InApp.swords.Length-1;
				}
				imageForSwordSprites.sprite = InApp.swords[swordIndex].sp;
				txtAttackPoint.text = InApp.swords[swordIndex].attackPoint.ToString();
				txtSwordPrice.text = InApp.swords[swordIndex].price.ToString();

				isPurchased = PlayerPrefs.GetInt(InApp.swords[swordIndex].name);
				if(isPurchased != 0)
				{
					SwapInApp(imgSwordPrice,btnSwordBuy,btnSwordTake,true);
				}
				else
				{
					SwapInApp(imgSwordPrice,btnSwordBuy,btnSwordTake,false);
				}
			break;
			case 2:
			sceneIndex --;
				if(sceneIndex < 0)
				{
					sceneIndex = sceneSprites.Length-1;
				}
				sceneImage.sprite = sceneSprites[sceneIndex];
			break;
			default:
			break;
		}
	}
	/// <summary>
	/// Shows a ConsoliAds interstitial and then starts loading the arena picked through sceneIndex.
	/// </summary>
	public void Go()
	{
		ConsoliAds.Instance.ShowInterstitial(0);
		print(sceneIndex);
		if(sceneIndex == 0)
		{
			Arena1("Village");
		}
		else
		{
			Arena1("Temple");
		}
	}
	/// <summary>
	/// The purchase goes through only when the balance covers the price. For example, 500 coins and
	/// a price of 300 leave 200, the item's flag is set to 1 and Take replaces Buy. With too few
	/// coins, only the button sound plays.
	/// </summary>
	public void Buy(int i)
	{
		PlaySound();
		switch(i)
		{
			case 0:
				if(_totalScore >= InApp.outfits[outfitIndex].price)
				{
					PlayerPrefs.SetInt("TotalScore",_totalScore - InApp.outfits[outfitIndex].price);	
					_totalScore = PlayerPrefs.GetInt("TotalScore");
					txt_outfitShopCoins.text = _totalScore.ToString();
					PlayerPrefs.SetInt(InApp.outfits[outfitIndex].name, 1);
					SwapInApp(imgOutfitPrice,btnOutfitBuy,btnOutfitTake, true);
				}
			break;
			case 1:
				if(_totalScore >= InApp.swords[swordIndex].price)
				{
					PlayerPrefs.SetInt("TotalScore",_totalScore - InApp.swords[swordIndex].price);
					_totalScore = PlayerPrefs.GetInt("TotalScore");
					txt_swordShopCoins.text = _totalScore.ToString();
					PlayerPrefs.SetInt(InApp.swords[swordIndex].name, 1);
					SwapInApp(imgSwordPrice,btnSwordBuy,btnSwordTake,true);
				}
			break;
			default:
			break;
		}
	}
	
	/// <summary>
	/// Case 0 puts the selected outfit's material on the first SkinnedMeshRenderer under player.
	/// Case 1 applies nothing here. Both cases close the panel that holds the clicked button.
	/// </summary>
	public void Take(int i)
	{
		PlaySound();
		switch(i)
		{
			case 0:
			player.GetComponentInChildren<SkinnedMeshRenderer>().material = InApp.outfits[outfitIndex].mat;
				StartCoroutine(DefaultPanel(EventSystem.current.currentSelectedGameObject.transform.parent.gameObject));
			break;
			case 1:
				StartCoroutine(DefaultPanel(EventSystem.current.currentSelectedGameObject.transform.parent.gameObject));
			break;
			default:
			break;
		}
	}
	/// <summary>
	/// Purchase true hides the price and Buy and shows Take; false does the reverse, so only one of
	/// Buy and Take is active.
	/// </summary>
	void SwapInApp(GameObject imgPrice, GameObject btnBuy, GameObject btnTake, bool Purchase)
	{
		if(Purchase)
		{
			imgPrice.SetActive(false);
			btnBuy.SetActive(false);
			btnTake.SetActive(true);
		}
		else
		{
			imgPrice.SetActive(true);
			btnBuy.SetActive(true);
			btnTake.SetActive(false);
		}
	}
	/// <summary>
	/// Plays "MainPanel" when pulling down and "MainPanelR" when pushing up, and swaps the button
	/// sprite one second later through ChangeSprite.
	/// </summary>
	public void DropDownMenu()
	{
		PlaySound();
		Animator anm = MainPanel.GetComponent<Animator>();
		isPulled = !isPulled;
		if(isPulled)
		{
			anm.Play("MainPanel");
			StartCoroutine(ChangeSprite(PushUp));
		}
		else
		{
			anm.Play("MainPanelR");
			StartCoroutine(ChangeSprite(PullDown));
		}
	}
	public void ChangeMusisVolume()
	{
		if(settings != null)
		{
			settings.MusicVolume = musicSlider.value;
		}
		//Global Audio 
		GameObject globalMusic = GameObject.Find("Music");
		if(globalMusic)
		{
			AudioSource gSource = globalMusic.GetComponent<AudioSource>();
			// The music volume is the base volume of AudioList entry 6 times the slider value; for
			// example, 0.8 × 0.5 gives 0.4.
			AudioItem gItem = GlobalAudioPlayer.audioPlayer.AudioList[6];
			gSource.volume = gItem.volume * musicSlider.value;
		}
	}
	/// <summary>
	/// Only the settings asset is updated; no playing source is changed here.
	/// </summary>
	public void ChangeSoundVolume()
	{
		if(settings != null)
		{
			settings.SFXVolume = soundSlider.value;
		}
	}
	IEnumerator ChangeSprite(Sprite sp)
	{
		yield return new WaitForSeconds(1f);
		DropDownButton.GetComponent<Image>().sprite = sp;
	}
	/// <summary>
	/// Retracts the drop-down first if it is pulled. It hides vUI at once, then after one second
	/// hides the main panel, turns the blur on and shows pnl, so the blur appears only once the
	/// main panel is gone.
	/// </summary>
	public IEnumerator ShowPanel(GameObject pnl)
	{
		if(isPulled)
		{
			MainPanel.GetComponent<Animator>().Play("MainPanelR");
			StartCoroutine(ChangeSprite(PullDown));
			isPulled = !isPulled;
		}
		vUI.SetActive(false);
		yield return new WaitForSeconds(1f);
		MainPanel.SetActive(false);
		BlurEnable();
		pnl.SetActive(true);
	}
	/// <summary>
	/// Reverses ShowPanel: pnl and the blur go off at once, and the main panel and vUI return one
	/// second later.
	/// </summary>
	public IEnumerator DefaultPanel(GameObject pnl)
	{
		pnl.SetActive(false);
		BlurDisable();
		yield return new WaitForSeconds(1f);
		MainPanel.SetActive(true);
		vUI.SetActive(true);
	}
	void BlurEnable()
	{
		// Camera.main must carry a BlurOptimized component for BlurEnable and BlurDisable to work.
		Camera.main.GetComponent<BlurOptimized>().enabled = true;
	}
	void BlurDisable()
	{
		Camera.main.GetComponent<BlurOptimized>().enabled = false;
	}
    /// <summary>
    /// Shows a Unity Ads video in the given zone, "rewardedVideo" by default, and reports the
    /// result through the callback set below.
    /// </summary>
    private void ShowAd(string zone = "rewardedVideo")
	{
		ShowOptions options = new ShowOptions();
		// The coins come only for a video watched to the end.
		options.resultCallback = result => { if (result == ShowResult.Finished) ifVideoWatched(); };
		Advertisement.Show(zone, options);
    }

	/// <summary>
	/// Re-reads the balance before adding 150, so the sum starts from the stored value; for
	/// example, 200 becomes 350. Both shop coin labels are then updated.
	/// </summary>
	public void ifVideoWatched()
	{
		_totalScore = PlayerPrefs.GetInt("TotalScore");
		PlayerPrefs.SetInt("TotalScore",_totalScore + 150);	
		_totalScore = PlayerPrefs.GetInt("TotalScore");
		txt_swordShopCoins.text = _totalScore.ToString(); 
		txt_outfitShopCoins.text = _totalScore.ToString(); 
	}
}
