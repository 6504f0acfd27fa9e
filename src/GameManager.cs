/*
 * Drives a single-scene escape game: it slides between a ring of room views, fades zoom panels in
 * and out up to three levels deep, and runs each puzzle, item pickup, item use and short cut-scene
 * from UI button handlers. Progress is stored as PlayerPrefs 0/1 flags written by setBoolCheck and
 * read back by saveLoad at start, while the held inventory lives in a separate ItemManager
 * component. Every view change goes through fadeInModule or fadeOutPanel. Each one holds the
 * isMove lock until its DOTween fade completes and then passes a numeric code to setFadeInConf or
 * setFadeOutConf. Those codes either set the zoom level or Invoke the next cut-scene step by
 * method name. Along the way the class shows and hides three ad slots, choosing a native movie ad
 * view or a custom-size ad by system language, and tracks their visibility in static flags that
 * outlive the scene.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {
	/// <summary>
	/// Room views cycled by turnL and turnR; roomNum indexes this array and wraps at both ends.
	/// Entries 1, 2 and 3 are also hidden and restored directly when a floor panel is entered or
	/// left, and entry 1 has its sprite swapped after the fireplace bellows step.
	/// </summary>
	public GameObject[] roomObjects;
	/// <summary>
	/// Set at the start of each turn: nowRoomObj slides out and is deactivated in setAfterMove,
	/// nextRoomObj slides in. nextRoomObj is also read after a zoom-out to decide whether ad slot 1
	/// comes back.
	/// </summary>
	private GameObject nowRoomObj;
	private GameObject nextRoomObj;

    /// <summary>
    /// Layout placeholders whose local position and sizeDelta are converted to screen pixels for
    /// the ads: panelObj for slot 1 (Room01), panelObj2 for slot 2 (shown with the R01_TV00_00
    /// panel), panelObj3 for slot 3 (menu and hints).
    /// </summary>
    public GameObject panelObj;
    public GameObject panelObj2;
    public GameObject panelObj3;

	//ボタン
	public GameObject turnLBtn;
	/// <summary>
	/// The two turn buttons and zoomDBtn are switched together by visibleBtn and inVisibleBtn; each
	/// press pulses a button's scale from 0.16 to 0.18 and back.
	/// </summary>
	public GameObject turnRBtn;
	public GameObject zoomDBtn;

    //カメラフェード用
    public GameObject fadeCanvas;
    public GameObject GameCanvas;

	//アイテムマネージャー
	public GameObject ItemManager;

    /// <summary>
    /// Receives setHintCt with the hint number reached at each milestone; Start seeds it from the
    /// HintCt pref.
    /// </summary>
    public HintManager hintManager;
    public GameObject Text;

	//フェードで出してくるもの
	private GameObject fadeInObj;
	/// <summary>
	/// Panels currently open at zoom levels 1, 2 and 3, recorded by setFadeInConf and faded out
	/// again by zoomDown. After a floor panel is entered, fadeInObj01 holds that floor panel until
	/// a level-1 panel replaces it.
	/// </summary>
	private GameObject fadeInObj01;
	private GameObject fadeInObj02;
	private GameObject fadeInObj03;

    //フロア４
    private GameObject tmpFadeInObj00;
    private GameObject tmpFadeInObj01;

	//ズーム時のパネル
	public GameObject[] floor00Zoom00;
	/// <summary>
	/// Panel arrays named by view and stage: floor00 to floor03 follow roomNum, floor04 to floor06
	/// follow the open floor panel, and the Zoom number is the array a handler picks for the
	/// current progress. The index is the zoomNum passed in by the tapped button.
	/// </summary>
	public GameObject[] floor00Zoom01;
	public GameObject[] floor00Zoom02;
	public GameObject[] floor00Zoom03;
	
	public GameObject[] floor01Zoom00;
	public GameObject[] floor01Zoom01;
	public GameObject[] floor01Zoom02;
	public GameObject[] floor01Zoom03;
	public GameObject[] floor01Zoom04;
	
	public GameObject[] floor02Zoom00;
	public GameObject[] floor02Zoom01;
	public GameObject[] floor02Zoom02;
	public GameObject[] floor02Zoom03;
	
	public GameObject[] floor03Zoom00;
	public GameObject[] floor03Zoom01;
	
	public GameObject[] floor04Zoom00;
	public GameObject[] floor04Zoom01;
	
	public GameObject[] floor05Zoom00;
	public GameObject[] floor05Zoom01;
	public GameObject[] floor05Zoom02;
	public GameObject[] floor05Zoom03;
	
	public GameObject[] floor06Zoom00;
	public GameObject[] floor06Zoom01;

	public GameObject MenuCanvas;

    //広告
    private static AdfurikunMovieNativeAdViewUtility adMovieNativeUtil;
    
	/// <summary>
	/// Activated for the length of each cut-scene and deactivated by that scene's last step.
	/// </summary>
	public GameObject Movie_Panel;

	//アドフリの操作可否
    public static bool isFirstAdfuri = true;
    /// <summary>
    /// Static, so they survive scene reloads within one run. Each stays true until its ad slot has
    /// been registered once with AdfurikunUtility.addTest. After that, later requests only show or
    /// replay the existing slot.
    /// </summary>
    public static bool isFirstAdfuri01 = true;
	public static bool isFirstAdfuri3 = true;

	/// <summary>
	/// Zoom depth read by zoomDown: NORMAL is the room or floor view, and ZOOM1 to ZOOM3 mean the
	/// panel in fadeInObj01 to fadeInObj03 is on top.
	/// </summary>
	public enum zoomState
	{
		NORMAL,
		ZOOM1,
		ZOOM2,
		ZOOM3,
        ZOOM4
	}

	/// <summary>
	/// Full-screen floor views entered through a door button; while one is open isNextStage is true
	/// and the matching isFloor flag selects the floor04, floor05 or floor06 arrays.
	/// </summary>
	public GameObject FloorPanel04;
	public GameObject FloorPanel05;
	public GameObject FloorPanel06;
	
	/// <summary>
	/// True while a zoom panel is open; visibleBtn then shows only the zoom-down button.
	/// </summary>
	private bool isZoomUp;
	/// <summary>
	/// Input lock: false from the start of a turn or fade until its tween completes. turnL, turnR,
	/// zoomDown, fadeInModule and fadeOutPanel all return without effect while it is false, and
	/// Start keeps it false for the first two seconds.
	/// </summary>
	private bool isMove;
	/// <summary>
	/// True while a floor panel is showing instead of a room; turnL and turnR then toggle between
	/// FloorPanel04 and FloorPanel05 rather than cycling roomObjects.
	/// </summary>
	private bool isNextStage;
	private bool isFloor04;
	private bool isFloor06;
	private bool isFloor05;
	
	/// <summary>
	/// Index of the visible room in roomObjects. It starts at 0 and selects the floor00 to floor03
	/// arrays in getZoom0Panel and getZoom1Panel.
	/// </summary>
	private int roomNum;
	private zoomState nowZoomState;
	private ItemManager itemManager;

	private zoomState BackZoomState;


    //一度だけ出す広告（メール）
    private bool menuAdfuri1;
    /// <summary>
    /// Remember which of ad slots 1 and 2 menuOpen hid, so menuClose shows exactly those again,
    /// once.
    /// </summary>
    private bool menuAdfuri2;
    /// <summary>
    /// Static visibility flags for ad slots 1, 2 and 3, also exposed through the get/setNowAdfuri
    /// methods. They decide whether a show or hide call is issued, so each must change together
    /// with the matching show or hide.
    /// </summary>
    public static bool isNowAdfuri;
    public static bool isNowAdfuri2;
    public static bool isNowAdfuri3;


    //広告パネルカウント
    public static int intAdCt;
    /// <summary>
    /// intAdCt is the next free slot index. The first call of setAdFuriPanel, setAdFuriPanel2 or
    /// setAdFuriPanel3 each takes it. Indices follow call order: if slot 2 is registered before
    /// slot 1, ad2 is 0 and ad1 is 1.
    /// </summary>
    public static int ad1;
    public static int ad2;
    public static int ad3;


    /// <summary>
    /// Runs before any input: the turn and zoom buttons stay hidden and isMove stays false until
    /// startConf fires two seconds later. vSyncCount must be 0 for the target of 30 frames per
    /// second to take effect.
    /// </summary>
    void Start () {
        isMove = false;
		Resources.UnloadUnusedAssets();
        inVisibleBtn();
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = 30;

        // saveLoad runs before the first frame, so pickups and solved puzzles already match the
        // saved flags when the scene appears.
        saveLoad();
        fadeCanvas.SetActive(true);
        AdMobManager.Instance.RequestBanner();
        AdMobManager.Instance.RequestInterStitial();

        // Finds the native movie ad helper by GameObject name and starts loading an ad. It is kept
        // in a static field that every native ad call in this class uses.
        adMovieNativeUtil = GameObject.Find("AdfurikunMovieNativeAdViewUtility").GetComponent<AdfurikunMovieNativeAdViewUtility>();
        adMovieNativeUtil.loadMovieNativeAdView();

        nowZoomState = zoomState.NORMAL;
        // A saveDestroy value of 1 sets the start pref to 1; neither key is read anywhere else in
        // this class.
        if (PlayerPrefs.GetInt("saveDestroy") == 1)
        {
            PlayerPrefs.SetInt("start", 1);
        }

        hintManager.setHintCt(PlayerPrefs.GetInt("HintCt"));

        // Cached ItemManager component used for item selection and panel calls; getItem and
        // delItem look the component up again themselves.
        itemManager = ItemManager.GetComponent<ItemManager>();
        Invoke("startConf", 2f);
    }

    /// <summary>
    /// Ends the start-up lock by showing the buttons and setting isMove; it is reached only through
    /// the Invoke in Start.
    /// </summary>
    private void startConf()
    {
        visibleBtn();
        isMove = true;
        
    }

    //アイテム系
    public GameObject Image_Get_Poker_00;
    /// <summary>
    /// Each Image_Get / Btn_Get pair is a pickup image and its tap target. Both are hidden when the
    /// item is taken, and saveLoad hides them again on restart.
    /// </summary>
    public GameObject Btn_Get_Poker;
    public GameObject Movie_Poker00;
    public GameObject Movie_Poker01;
    public GameObject[] Image_BoxAlpha;
    /// <summary>
    /// Pattern shared by the dial puzzles: an int array of current positions, all starting at 0,
    /// and a same-length answer array that checkArrayNum compares after each press. Positions are
    /// not saved, so an unfinished puzzle starts from zero after a restart, and a solved one is
    /// blocked by its flag.
    /// </summary>
    private int[] intBoxCt = new int[3];
    /// <summary>
    /// Traced with countBoxAlpha's cycle 0, 1, 2: from a fresh start the answer takes two presses
    /// on the first letter, one on the second and none on the third.
    /// </summary>
    private int[] intBoxAnsCt = new int[] { 2, 1, 0 };
    public Sprite[] Sp_Box_Num;
    public GameObject Image_Get_BathroomKey_00;
    public GameObject Get_BathroomKey;
    public GameObject[] Image_JukeNum;
    /// <summary>
    /// Four digits cycling 0 to 9; from zero the answer takes 9, 7, 2 and 4 presses on the four
    /// buttons in order.
    /// </summary>
    private int[] intJukeNumCt = new int[4];
    private int[] intJukeNumAnsCt = new int[] { 9, 7, 2, 4 };
    public Sprite[] Sp_JukeNum_Num;
    public GameObject Movie_Bathroom00;
    public GameObject Movie_Bathroom01;
    public GameObject Image_Get_Driver_00;
    public GameObject Btn_Get_Driver_00;
    public GameObject Image_Get_Battery_00;
    public GameObject Btn_Get_Battery_00;
    public GameObject Image_Get_Orange00_00;
    public GameObject Btn_Get_Orange00_00;
    public GameObject Movie_Dog00_00;
    public GameObject Movie_Dog00_01;
    public GameObject Movie_Dog00_02;
    public GameObject Movie_Dog01_00;
    public GameObject Movie_Dog01_01;
    public GameObject Movie_Dog01_02;
    public GameObject Movie_Dog02_00;
    public GameObject Movie_Dog02_01;
    public GameObject Movie_Dog02_02;
    public GameObject[] Image_JukeAlpha;
    private int[] intJukeAlphaCt = new int[4];
    /// <summary>
    /// Cycle 0 to 3; saveLoad repaints a solved jukebox with the same sprite indices 1, 2, 0, 3.
    /// </summary>
    private int[] intJukeAlphaAnsCt = new int[] { 1, 2, 0, 3 };
    public Sprite[] Sp_JukeAlpha_Num;
    private bool isRemocon = true;
    public GameObject Image_Get_RemoteController_00;
    public GameObject Btn_Get_RemoteController;
    public GameObject Movie_Fan00;
    public GameObject Movie_Fan01;
    public GameObject Movie_Fan02;
    public GameObject Image_Get_KitchenKey_00;
    public GameObject Btn_Get_KitchenKey;
    public GameObject Movie_Kitchen00;
    public GameObject Movie_Kitchen01;
    public GameObject[] Image_Cabinet;
    /// <summary>
    /// Six two-state switches; countCabinet flips each between 0 and 1, so switches 0, 1 and 5 need
    /// an odd number of presses and the rest an even number.
    /// </summary>
    private int[] intCabinetCt = new int[6];
    private int[] intCabinetAnsCt = new int[] { 1, 1, 0, 0, 0, 1 };
    public Sprite[] Sp_Cabinet_Num;
    public GameObject Image_Get_Dish00;
    public GameObject Btn_Get_Dish;
    public GameObject Image_Get_Soap_00;
    public GameObject Btn_Get_Soap;
    public GameObject Movie_Soap00;
    public GameObject Movie_Soap01;
    public GameObject Set_Knob_00;
    public GameObject Image_Knob_00;
    public GameObject Image_Knob_01;
    /// <summary>
    /// Two dials of 12 positions. Each press turns the knob image another -30 degrees, so position
    /// n is n times 30 degrees round. The answer is 9 presses on knob 0 and 2 on knob 1, counted
    /// modulo 12.
    /// </summary>
    private int[] intKnobCt = new int[2];
    private int[] intKnobAnsCt = new int[] { 9, 2 };
    public GameObject Image_Get_Cookie_00;
    public GameObject Btn_Get_Cookie;
    public GameObject Set_Cookie_00;
    public GameObject[] Image_Cookie;
    /// <summary>
    /// Eight tiles. Each press rotates a tile by -90 degrees, but the counter only keeps parity, so
    /// two presses (180 degrees) count the same as none.
    /// </summary>
    private int[] intCookieCt = new int[8];
    private int[] intCookieAnsCt = new int[] { 0, 0, 1, 0, 1, 1, 0, 1 };
    public GameObject Image_Get_Orange01_00;
    public GameObject Btn_Get_Orange01;
    public GameObject Movie_Bedroom00;
    public GameObject Movie_Bedroom01;
    public GameObject[] Btn_Paint;
    /// <summary>
    /// Position in btnRLPatarn of the next expected painting press. isRLPatarn drops to false on
    /// the first wrong press and stays false until six presses have been made; see checkRLPatarn.
    /// </summary>
    private int btnRLCount;
    private int[] btnRLPatarn = new int[] { 1, 2, 3, 0, 2, 3 };
    private bool isRLPatarn = false;
    public GameObject Image_Get_Orange02_00;
    public GameObject Btn_Get_Orange02;
    public GameObject Image_Get_Bellows_00;
    public GameObject Btn_Get_Bellows_00;
    public GameObject Movie_Windmill00;
    public GameObject Movie_Windmill01;
    public GameObject[] Image_WindNum;
    private int[] intWindNumCt = new int[4];
    private int[] intWindNumAnsCt = new int[] { 9, 3, 7, 9 };
    public Sprite[] Sp_WindNum_Num;
    public GameObject Image_Btn_Get_Match_00;
    public GameObject Btn_Get_Match;
    public GameObject Movie_Fireplace00;
    public GameObject Movie_Fireplace01;
    public Sprite sp_Room01_01;
    public Sprite sp_Room01_TV01;
    public GameObject Image_Btn_Get_Ladle_00;
    public GameObject Btn_Get_Ladle;
    public GameObject Set_Ladle_00;
    public GameObject Movie_Pot00;
    public GameObject Movie_Pot01;
    public GameObject Set_Dish_01;
    public GameObject[] Image_TableNum;
    private int[] intTableNumCt = new int[5];
    private int[] intTableNumAnsCt = new int[] { 1, 3, 3, 7, 5 };
    public Sprite[] Sp_TableNum_Num;
    public GameObject Image_Btn_Get_LastKey_00;
    public GameObject Btn_Get_LastKey;
    public GameObject Movie_Door00;
    public GameObject Movie_Door01;


    //セーブ・ロード
    private void saveLoad()
    {

        //ポーカーカードを手に入れた場合
        if (getBoolCheck("Item_Poker_00"))
        {
            // Each Item_ flag is set by getItem and never cleared by delItem. So it means the item
            // was picked up at some point, not that it is still held, and that alone is enough to
            // hide its pickup for good.
            Image_Get_Poker_00.SetActive(false);
            Btn_Get_Poker.SetActive(false);
        }

        //バスルームキーを手に入れた場合
        if (getBoolCheck("Item_BathroomKey_00"))
        {
            Image_Get_BathroomKey_00.SetActive(false);
            Get_BathroomKey.SetActive(false);
        }

        //ドライバーを手に入れた場合
        if (getBoolCheck("Item_Driver_00"))
        {
            Image_Get_Driver_00.SetActive(false);
            Btn_Get_Driver_00.SetActive(false);
        }

        //電池を手に入れた場合
        if (getBoolCheck("Item_Battery_00"))
        {
            Image_Get_Battery_00.SetActive(false);
            Btn_Get_Battery_00.SetActive(false);
        }

        //オレンジを手に入れた場合
        if (getBoolCheck("Item_Orange00_00"))
        {
            Image_Get_Orange00_00.SetActive(false);
            Btn_Get_Orange00_00.SetActive(false);
        }

        //ジュークボックスのアルファベットを入力したとき
        if (getBoolCheck("checkJukeAlpha"))
        {
            // Repaints the four jukebox letters to the solved combination, because intJukeAlphaCt
            // starts at zero on every load.
            Image_JukeAlpha[0].GetComponent<Image>().sprite = Sp_JukeAlpha_Num[1];
            Image_JukeAlpha[1].GetComponent<Image>().sprite = Sp_JukeAlpha_Num[2];
            Image_JukeAlpha[2].GetComponent<Image>().sprite = Sp_JukeAlpha_Num[0];
            Image_JukeAlpha[3].GetComponent<Image>().sprite = Sp_JukeAlpha_Num[3];

            Image_JukeAlpha[0].GetComponent<Image>().SetNativeSize();
            Image_JukeAlpha[1].GetComponent<Image>().SetNativeSize();
            Image_JukeAlpha[2].GetComponent<Image>().SetNativeSize();
            Image_JukeAlpha[3].GetComponent<Image>().SetNativeSize();
        }

        //リモコンを手に入れた場合
        if (getBoolCheck("Item_RemoteController_00"))
        {
            Image_Get_RemoteController_00.SetActive(false);
            Btn_Get_RemoteController.SetActive(false);
        }

        //扇風機を見た場合
        if (getBoolCheck("isMovieFan"))
        {
            // Must come before the kitchen key check below: watching the fan reveals the key, and
            // only then can an existing Item_KitchenKey_00 flag hide it again.
            Image_Get_KitchenKey_00.SetActive(true);
            Btn_Get_KitchenKey.SetActive(true);
        }

        //台所カギを手に入れた場合
        if (getBoolCheck("Item_KitchenKey_00"))
        {
            Image_Get_KitchenKey_00.SetActive(false);
            Btn_Get_KitchenKey.SetActive(false);
        }

        //台所皿を手に入れた場合
        if (getBoolCheck("Item_Dish_00"))
        {
            Image_Get_Dish00.SetActive(false);
            Btn_Get_Dish.SetActive(false);
        }

        //石鹸を手に入れた場合
        if (getBoolCheck("Item_Soap_00"))
        {
            Image_Get_Soap_00.SetActive(false);
            Btn_Get_Soap.SetActive(false);
        }

        //クッキーを手に入れた場合
        if (getBoolCheck("Item_Cookie_00"))
        {
            Image_Get_Cookie_00.SetActive(false);
            Btn_Get_Cookie.SetActive(false);
        }

        //オレンジを手に入れた場合
        if (getBoolCheck("Item_Orange01_00"))
        {
            Image_Get_Orange01_00.SetActive(false);
            Btn_Get_Orange01.SetActive(false);
        }

        //オレンジを手に入れた場合
        if (getBoolCheck("Item_Orange02_00"))
        {
            Image_Get_Orange02_00.SetActive(false);
            Btn_Get_Orange02.SetActive(false);
        }

        //ベローズを手に入れた場合
        if (getBoolCheck("Item_Bellows_00"))
        {
            Image_Get_Bellows_00.SetActive(false);
            Btn_Get_Bellows_00.SetActive(false);
        }

        //マッチを手に入れた場合
        if (getBoolCheck("Item_Match_00"))
        {
            Image_Btn_Get_Match_00.SetActive(false);
            Btn_Get_Match.SetActive(false);
        }

        //お玉を手に入れた場合
        if (getBoolCheck("Item_Ladle_00"))
        {
            Image_Btn_Get_Ladle_00.SetActive(false);
            Btn_Get_Ladle.SetActive(false);
        }

        //最終キーを手に入れた場合
        if (getBoolCheck("Item_LastKey_00"))
        {
            Image_Btn_Get_LastKey_00.SetActive(false);
            Btn_Get_LastKey.SetActive(false);
        }
        if (getBoolCheck("isSetFireBellows"))
        {
            // Reapplies the sprite swap made in nextFirePlace, whose result is only kept through
            // this flag.
            roomObjects[1].GetComponent<Image>().sprite = sp_Room01_01;
            floor01Zoom00[2].GetComponent<Image>().sprite = sp_Room01_TV01;
        }
    }



    /// <summary>
    /// Hides the three navigation buttons; called when a fade starts or a puzzle is solved, and
    /// undone only by visibleBtn.
    /// </summary>
    void inVisibleBtn()
    {
        turnLBtn.SetActive(false);
        turnRBtn.SetActive(false);
        zoomDBtn.SetActive(false);
    }

    /// <summary>
    /// Chooses the button set from the current state. While zoomed, or while any floor flag is set,
    /// only zoomDBtn shows, because leaving a floor panel goes through zoomDown's NORMAL case.
    /// Otherwise only the two turn buttons show. Each call also asks Unity to unload unused assets.
    /// </summary>
    void visibleBtn()
    {
		Resources.UnloadUnusedAssets();
        if (isZoomUp)
        {
            turnLBtn.SetActive(false);
            turnRBtn.SetActive(false);
            zoomDBtn.SetActive(true);
        }
        else
        {
            turnLBtn.SetActive(true);
            turnRBtn.SetActive(true);
            zoomDBtn.SetActive(false);

            if(isFloor04)
            {
                turnLBtn.SetActive(false);
                turnRBtn.SetActive(false);
                zoomDBtn.SetActive(true);
            }

            else if(isFloor05)
            {
                turnLBtn.SetActive(false);
                turnRBtn.SetActive(false);
                zoomDBtn.SetActive(true);
            }

            else if(isFloor06)
            {
                turnLBtn.SetActive(false);
                turnRBtn.SetActive(false);
                zoomDBtn.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Reverses menuOpen: it stops the slot-3 native movie and reloads it, then shows slots 2 and 1
    /// again if menuOpen had hidden them. Each one clears its menuAdfuri flag so it is restored
    /// only once.
    /// </summary>
    public void menuClose()
    {
        SoundManager.Instance.PlayDecisionAudio();
        if (isNowAdfuri3)
        {
            isNowAdfuri3 = false;
            adMovieNativeUtil.hideMovieNativeAdView();
            adMovieNativeUtil.loadMovieNativeAdView();
        }
        MenuCanvas.SetActive(false);

        if (menuAdfuri2)
        {
            isNowAdfuri2 = true;
            menuAdfuri2 = false;

            // Language picks the ad mechanism throughout. Non-Japanese systems use the native
            // movie view placed over the slot's panel; Japanese systems reuse the custom-size ad
            // registered under ad1 or ad2.
            if (Application.systemLanguage != SystemLanguage.Japanese)
            {
                setAdfuriNativeMovie(panelObj2);
            }
            else
            {
                AdfurikunUtility.instance.showCustomSizeAd(ad2);
            }
        }
        if (menuAdfuri1)
        {
            isNowAdfuri = true;
            menuAdfuri1 = false;

            if (Application.systemLanguage != SystemLanguage.Japanese)
            {
                setAdfuriNativeMovie(panelObj);
            }
            else
            {
                AdfurikunUtility.instance.showCustomSizeAd(ad1);
            }
        }
    }

    /// <summary>
    /// Hides whichever of ad slots 1 and 2 is visible and notes it in menuAdfuri1/2, then shows
    /// slot 3 over panelObj3. In the editor only the menu canvas appears.
    /// </summary>
    public void menuOpen()
    {
        SoundManager.Instance.PlayDecisionAudio();
        Resources.UnloadUnusedAssets();
        MenuCanvas.SetActive(true);

        if (!Application.isEditor)
        {
            if (isNowAdfuri == true)
            {
                isNowAdfuri = false;
                menuAdfuri1 = true;

                if (Application.systemLanguage != SystemLanguage.Japanese)
                {
                    adMovieNativeUtil.hideMovieNativeAdView();
                    adMovieNativeUtil.loadMovieNativeAdView();
                }
                else
                {
                    AdfurikunUtility.instance.hideCustomSizeAd(ad1);
                }
            }
            if (isNowAdfuri2 == true)
            {
                isNowAdfuri2 = false;
                menuAdfuri2 = true;

                if (Application.systemLanguage != SystemLanguage.Japanese)
                {
                    adMovieNativeUtil.hideMovieNativeAdView();
                    adMovieNativeUtil.loadMovieNativeAdView();
                }
                else
                {
                    AdfurikunUtility.instance.hideCustomSizeAd(ad2);
                }
            }
            if (isNowAdfuri3 == false)
            {
                isNowAdfuri3 = true;
                setAdfuriNativeMovie(panelObj3);
            }
        }
    }


    /// <summary>
    /// Static accessor for isFirstAdfuri; setAdFuriPanel uses it to choose between first
    /// registration and showing again.
    /// </summary>
    public static bool getFirstAdfuri()
    {
        return isFirstAdfuri;
    }

    public bool getNowAdfuri()
    {
        return isNowAdfuri;
    }
    public bool getNowAdfuri2()
    {
        return isNowAdfuri2;
    }
    public bool getNowAdfuri3()
    {
        return isNowAdfuri3;
    }

    public void setNowAdfuri1(bool isAdfuri1)
    {
        isNowAdfuri = isAdfuri1;
    }
    public void setNowAdfuri2(bool isAdfuri2)
    {
        isNowAdfuri2 = isAdfuri2;
    }
    public void setNowAdfuri3(bool isAdfuri3)
    {
        isNowAdfuri3 = isAdfuri3;
    }


    /// <summary>
    /// The first call in a run claims the next index from intAdCt as ad1 and registers a
    /// custom-size ad over tarObj through addTest. The flag is static, so this happens once per
    /// run. Later calls only show ad1 again, and only while isNowAdfuri says it is hidden. Does
    /// nothing in the editor.
    /// </summary>
    public void setAdFuriPanel(GameObject tarObj)
    {
        if (Application.isEditor)
            return;
        if (getFirstAdfuri())
        {
            isFirstAdfuri = false;

            //アドフリカウントをセット
            ad1 = intAdCt;
            intAdCt++;

            float posTop = 0;
            float posLeft = 0;
            float objHeight = 0;
            float objWidth = 0;


            //位置情報をStandardな位置から取得
            float convert = (float)Screen.height / 1136f;
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                // Top edge of the panel in pixels from the screen top: H/2 - y*c - h*c/2. Example:
                // a screen 2272 high gives c = 2; a panel at y = 100 with height 200 then gives
                // 1136 - 200 - 200 = 736.
                posTop = (Screen.height / 2);
                posTop = tarObj.transform.localPosition.y * convert - posTop;
                posTop += tarObj.GetComponent<RectTransform>().sizeDelta.y * convert / 2;
                posTop = -posTop;

                // Left edge in pixels from the screen left: W/2 + x*c - w*c/2. With width 1280, c
                // = 2, x = 0 and panel width 300 this is 640 - 300 = 340.
                posLeft = (Screen.width / 2);
                posLeft = tarObj.transform.localPosition.x * convert + posLeft;
                posLeft -= tarObj.GetComponent<RectTransform>().sizeDelta.x * convert / 2;

                objHeight = tarObj.GetComponent<RectTransform>().sizeDelta.y * convert;
                objWidth = tarObj.GetComponent<RectTransform>().sizeDelta.x * convert;
            }
            else if (Application.platform == RuntimePlatform.Android)
            {
                posTop = (Screen.height / 2);
                // Both branches reduce to the same H/2 - y*c - h*c/2 as on iOS; the sign of y only
                // changes the order of steps. On any other platform all four values stay 0.
                if (tarObj.transform.localPosition.y >= 0)
                {
                    posTop -= tarObj.transform.localPosition.y * convert;
                    posTop -= tarObj.GetComponent<RectTransform>().sizeDelta.y * convert / 2;
                }
                else
                {
                    posTop = tarObj.transform.localPosition.y * convert - posTop;
                    posTop = -posTop;
                    posTop -= tarObj.GetComponent<RectTransform>().sizeDelta.y * convert / 2;
                }

                posLeft = (Screen.width / 2);
                posLeft = tarObj.transform.localPosition.x * convert + posLeft;
                posLeft -= tarObj.GetComponent<RectTransform>().sizeDelta.x * convert / 2;

                objHeight = tarObj.GetComponent<RectTransform>().sizeDelta.y * convert;
                objWidth = tarObj.GetComponent<RectTransform>().sizeDelta.x * convert;
            }
            if (!Application.isEditor)
            {
                // The flag is set as the ad is registered, so a later fadeInModule, menuOpen or
                // turn away from Room01 will hide it.
                isNowAdfuri = true;
                AdfurikunUtility.instance.addTest(posLeft, posTop, objWidth, objHeight);
            }
        }
		else if(!Application.isEditor && !isNowAdfuri)
		{
			isNowAdfuri = true;
			AdfurikunUtility.instance.showCustomSizeAd(ad1);
		}
    }

    /// <summary>
    /// Same registration and show-again logic as setAdFuriPanel, fixed to panelObj2 and slot 2,
    /// with its own first-use flag isFirstAdfuri01.
    /// </summary>
    public void setAdFuriPanel2()
    {
        if (Application.isEditor)
            return;
        if (isFirstAdfuri01)
        {
            isFirstAdfuri01 = false;

            //アドフリカウントをセット
            ad2 = intAdCt;
            intAdCt++;

            float posTop = 0;
            float posLeft = 0;
            float objHeight = 0;
            float objWidth = 0;


            //位置情報をStandardな位置から取得
            float convert = (float)Screen.height / 1136f;
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                
    
                posTop = (Screen.height / 2);
                posTop = panelObj2.transform.localPosition.y * convert - posTop;
                posTop += panelObj2.GetComponent<RectTransform>().sizeDelta.y * convert / 2;
                posTop = -posTop;

                posLeft = (Screen.width / 2);
                posLeft = panelObj2.transform.localPosition.x * convert + posLeft;
                posLeft -= panelObj2.GetComponent<RectTransform>().sizeDelta.x * convert / 2;

                objHeight = panelObj2.GetComponent<RectTransform>().sizeDelta.y * convert;
                objWidth = panelObj2.GetComponent<RectTransform>().sizeDelta.x * convert;
            }
            else if (Application.platform == RuntimePlatform.Android)
            {
                posTop = (Screen.height / 2);
                if (panelObj2.transform.localPosition.y >= 0)
                {
                    posTop -= panelObj2.transform.localPosition.y * convert;
                    posTop -= panelObj2.GetComponent<RectTransform>().sizeDelta.y * convert / 2;
                }
                else
                {
                    posTop = panelObj2.transform.localPosition.y * convert - posTop;
                    posTop = -posTop;
                    posTop -= panelObj2.GetComponent<RectTransform>().sizeDelta.y * convert / 2;
                }

                posLeft = (Screen.width / 2);
                posLeft = panelObj2.transform.localPosition.x * convert + posLeft;
                posLeft -= panelObj2.GetComponent<RectTransform>().sizeDelta.x * convert / 2;

                objHeight = panelObj2.GetComponent<RectTransform>().sizeDelta.y * convert;
                objWidth = panelObj2.GetComponent<RectTransform>().sizeDelta.x * convert;
            }
            if (!Application.isEditor)
            {
                isNowAdfuri2 = true;
                AdfurikunUtility.instance.addTest(posLeft, posTop, objWidth, objHeight);
            }
        }
		else if(!Application.isEditor && !isNowAdfuri2)
		{
			isNowAdfuri2 = true;
			AdfurikunUtility.instance.showCustomSizeAd(ad2);
		}
    }
    /// <summary>
    /// Accessors for the slot indices assigned on first registration; before registration they read
    /// 0, which is also the first index handed out.
    /// </summary>
    public int getAd1()
    {
        return ad1;
    }
    public int getAd2()
    {
        return ad2;
    }
    public int getAd3()
    {
        return ad3;
    }

    /// <summary>
    /// Slot 3 variant. On iOS every position and size is halved after conversion, so the 736-pixel
    /// top from setAdFuriPanel's example becomes 368; the Android path keeps full values. Once
    /// registered, later calls play the native movie over panelObj3 instead of a custom-size ad.
    /// </summary>
    public void setAdFuriPanel3(GameObject tarObj)
    {
        if (Application.isEditor)
            return;
        if (isFirstAdfuri3)
        {
            isFirstAdfuri3 = false;

            //アドフリカウントをセット
            ad3 = intAdCt;
            intAdCt++;

            float posTop = 0;
            float posLeft = 0;
            float objHeight = 0;
            float objWidth = 0;


            //位置情報をStandardな位置から取得
            float convert = (float)Screen.height / 1136f;
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                posTop = (Screen.height / 2);
                posTop = tarObj.transform.localPosition.y * convert - posTop;
                posTop += tarObj.GetComponent<RectTransform>().sizeDelta.y * convert / 2;
                posTop /= 2;
                posTop = -posTop;

                posLeft = (Screen.width / 2);
                posLeft = tarObj.transform.localPosition.x * convert + posLeft;
                posLeft -= tarObj.GetComponent<RectTransform>().sizeDelta.x * convert / 2;
                posLeft /= 2;

                objHeight = tarObj.GetComponent<RectTransform>().sizeDelta.y * convert / 2;
                objWidth = tarObj.GetComponent<RectTransform>().sizeDelta.x * convert / 2;
            }
            else if (Application.platform == RuntimePlatform.Android)
            {
                posTop = (Screen.height / 2);
                if (tarObj.transform.localPosition.y >= 0)
                {
                    posTop -= tarObj.transform.localPosition.y * convert;
                    posTop -= tarObj.GetComponent<RectTransform>().sizeDelta.y * convert / 2;
                }
                else
                {
                    posTop = tarObj.transform.localPosition.y * convert - posTop;
                    posTop = -posTop;
                    posTop -= tarObj.GetComponent<RectTransform>().sizeDelta.y * convert / 2;
                }

                posLeft = (Screen.width / 2);
                posLeft = tarObj.transform.localPosition.x * convert + posLeft;
                posLeft -= tarObj.GetComponent<RectTransform>().sizeDelta.x * convert / 2;

                objHeight = tarObj.GetComponent<RectTransform>().sizeDelta.y * convert;
                objWidth = tarObj.GetComponent<RectTransform>().sizeDelta.x * convert;
            }
            if (!Application.isEditor)
            {
                isNowAdfuri3 = true;
                AdfurikunUtility.instance.addTest(posLeft, posTop, objWidth, objHeight);
            }
        }
		else if(!Application.isEditor && !isNowAdfuri3)
		{
			isNowAdfuri3 = true;
			setAdfuriNativeMovie(panelObj3);
		}
    }

    /// <summary>
    /// Places and plays the native movie ad over tarObj using the iOS formula on every platform,
    /// setting both the view and its frame to the same rectangle. It changes no isNowAdfuri flag,
    /// so each caller sets the matching flag itself.
    /// </summary>
    public void setAdfuriNativeMovie(GameObject tarObj)
    {
        float objHeight = 0;
        float objWidth = 0;

        float convert = (float)Screen.height / 1136f;

        float posTop = (Screen.height / 2);
        posTop = tarObj.transform.localPosition.y * convert - posTop;
        posTop += tarObj.GetComponent<RectTransform>().sizeDelta.y * convert / 2;
        posTop = -posTop;

        float posLeft = (Screen.width / 2);
        posLeft = tarObj.transform.localPosition.x * convert + posLeft;
        posLeft -= tarObj.GetComponent<RectTransform>().sizeDelta.x * convert / 2;

        objHeight = tarObj.GetComponent<RectTransform>().sizeDelta.y * convert;
        objWidth = tarObj.GetComponent<RectTransform>().sizeDelta.x * convert;

        adMovieNativeUtil.setMovieNativeAdView(posLeft, posTop, objWidth, objHeight);
        adMovieNativeUtil.setMovieNativeAdViewFrame(posLeft, posTop, objWidth, objHeight);
        adMovieNativeUtil.playMovieNativeAdView();
    }

    /// <summary>
    /// Hides the native movie view and starts loading the next ad, the same pair used wherever a
    /// native ad is hidden; no visibility flag is cleared here.
    /// </summary>
    public void closeAdfuriMovie()
    {
        adMovieNativeUtil.hideMovieNativeAdView();
        adMovieNativeUtil.loadMovieNativeAdView();
    }

    /// <summary>
    /// Shows slot 3 over panelObj3 and marks it visible without checking whether it already is.
    /// </summary>
    public void showHintNative()
    {
        isNowAdfuri3 = true;
        setAdfuriNativeMovie(panelObj3);
    } 

    /****************
    Zoom　マネージャー
    *****************/

    //左回転
    public void turnL()
    {
		// Slides the current view out to the right and brings the previous room in from the left.
		// isMove is cleared here and restored only when the outgoing tween completes in
		// setAfterMove, 0.3 s later.
		if (isMove) {
			isMove = false;

            SoundManager.Instance.PlaymoveAudio();


			if(isNextStage)
			{
                // On a floor panel the turn only toggles between FloorPanel04 and FloorPanel05 by
                // flipping isFloor04; roomNum is left alone, so the room ring resumes where it was
                // once the floor is left.
                if (isFloor04)
                {
					nowRoomObj  = FloorPanel04;
					nextRoomObj = FloorPanel05;
					isFloor04 = false;
                }
                else
                {

					nowRoomObj = FloorPanel05;
					nextRoomObj = FloorPanel04;
					isFloor04 = true;
                }
                visibleBtn();
			}

			else 
			{

				//現在と次の部屋オブジェクト取得
				int backRoomNum = roomNum;
				// Wraps left: from room 0 with, for example, four rooms, roomNum becomes 3.
				if (roomNum == 0) {
					roomNum = roomObjects.Length - 1;
				} else {
					roomNum--;
				}
				nowRoomObj = roomObjects [backRoomNum];
				nextRoomObj = roomObjects [roomNum];
				// Switched off and on again just below, then placed at x = -604 before it slides
				// to 0.
				nextRoomObj.SetActive (false);


			}
			nextRoomObj.SetActive (true);
			nextRoomObj.transform.localPosition = new Vector3 (-604, 0, 0);
			//DOTween
			nowRoomObj.GetComponent<RectTransform>().DOLocalMoveX(906, 0.3f, false).OnComplete(() => {
				setAfterMove();
			});
			nextRoomObj.GetComponent<RectTransform>().DOMoveX(0, 0.2f, false);
			// Press feedback: the button grows to 0.18, then after 0.1 s moveAfter shrinks it back
			// and updates ad slot 1 for the arriving room.
			turnLBtn.GetComponent<RectTransform>().DOScale(new Vector3 (0.18f, 0.18f, 0) , 0.1f).OnComplete(() => {
				moveAfter(turnLBtn, nextRoomObj);
			});

		}
    }

    /// <summary>
    /// Completion of the outgoing slide: unlocks input and deactivates the view that left.
    /// </summary>
    void setAfterMove()
    {
        isMove = true;
        nowRoomObj.SetActive(false);
    }

    //右回転
    public void turnR()
    {
		// Mirror of turnL: the view leaves toward x = -906 and the next room enters from x = 604.
		// Leaving FloorPanel04 in a player build also hides ad slot 1 and clears isNowAdfuri.
		if (isMove) {
			isMove = false;

            SoundManager.Instance.PlaymoveAudio();

			if(isNextStage)
			{
                if (isFloor04)
                {
                    Debug.Log("isFloor4");
                    nowRoomObj = FloorPanel04;
                    nextRoomObj = FloorPanel05;
                    if (!Application.isEditor)
                    {
                        isNowAdfuri = false;
						Resources.UnloadUnusedAssets();
						if(Application.systemLanguage != SystemLanguage.Japanese)
						{
							adMovieNativeUtil.hideMovieNativeAdView();
							adMovieNativeUtil.loadMovieNativeAdView();
						}
						else
						{
							AdfurikunUtility.instance.hideCustomSizeAd(ad1);
						}

                    }

					isFloor04 = false;
                }
                else
                {

                    Debug.Log("isFloor5");	
                    nowRoomObj = FloorPanel05;
                    nextRoomObj = FloorPanel04;
                    isFloor04 = true;
                }
                visibleBtn();
			}

			else 
			{

				//現在と次の部屋オブジェクト取得
				int backRoomNum = roomNum;
				// Wraps right: from the last room roomNum returns to 0.
				if (roomNum == roomObjects.Length - 1) {
					roomNum = 0;
				} else {
					roomNum++;
				}
				nowRoomObj = roomObjects [backRoomNum];
				nextRoomObj = roomObjects [roomNum];
				nextRoomObj.SetActive (false);


			}
			nextRoomObj.SetActive (true);
			nextRoomObj.transform.localPosition = new Vector3 (604, 0, 0);
			//DOTween
			nowRoomObj.GetComponent<RectTransform>().DOLocalMoveX(-906, 0.3f, false).OnComplete(() => {
				setAfterMove();
			});
			nextRoomObj.GetComponent<RectTransform>().DOMoveX(0, 0.2f, false);
			turnRBtn.GetComponent<RectTransform>().DOScale(new Vector3 (0.18f, 0.18f, 0) , 0.1f).OnComplete(() => {
				moveAfter(turnRBtn, nextRoomObj);
			});
		}
    }

	/// <summary>
	/// Runs when the button pulse ends, given the room that just slid in. Arriving at the object
	/// named Room01 shows ad slot 1; any other room hides it in player builds.
	/// </summary>
	void moveAfter(GameObject tarBtn, GameObject tarRoomObj)
	{

				tarBtn.GetComponent<RectTransform>().DOScale(new Vector3 (0.16f, 0.16f, 0) , 0.1f);


                if (tarRoomObj.name == "Room01")
                {
                    if (Application.systemLanguage != SystemLanguage.Japanese)
                    {
                        isNowAdfuri = true;
                        setAdfuriNativeMovie(panelObj);
                    }
                    else
                    {
                        // setAdFuriPanel registers slot 1 on the first arrival and afterwards
                        // shows it only if hidden.
                        setAdFuriPanel(panelObj);
                    }
                }
                else if (!Application.isEditor)
                {
                    isNowAdfuri = false;
                    if (Application.systemLanguage != SystemLanguage.Japanese)
                    {
                        adMovieNativeUtil.hideMovieNativeAdView();
                        adMovieNativeUtil.loadMovieNativeAdView();
                    }
                    else
                    {
                        AdfurikunUtility.instance.hideCustomSizeAd(ad1);
                    }
                }
			
	}

    //ズーム解除
    public void zoomDown()
    {
		// Steps one zoom level back by fading out the panel recorded for the current level.
		// zoomDown does not clear isMove itself, so the fadeOutPanel calls below pass their own
		// isMove check.
		if (isMove) {
            SoundManager.Instance.PlaymoveAudio();
			zoomDBtn.GetComponent<RectTransform>().DOScale(new Vector3 (0.18f, 0.18f, 0) , 0.1f).OnComplete(() => {
				zoomDBtn.GetComponent<RectTransform>().DOScale(new Vector3 (0.16f, 0.16f, 0) , 0.1f);
			});

	        // nowZoomState changes before the fade starts, and setFadeOutConf assigns the same
	        // level again when the fade ends.
	        switch (nowZoomState)
	        {
		        case zoomState.ZOOM1:
			        nowZoomState = zoomState.NORMAL;
			        fadeOutPanel(fadeInObj01, 1);
			        break;
		
		        case zoomState.ZOOM2:
			        nowZoomState = zoomState.ZOOM1;
			        fadeOutPanel(fadeInObj02, 2);
			        break;
		
		        case zoomState.ZOOM3:
			        fadeOutPanel(fadeInObj03, 3);
			        nowZoomState = zoomState.ZOOM2;
			        break;

		        case zoomState.NORMAL:

					// In NORMAL with a floor flag set, the room hidden on entry is reactivated
					// first. Exit codes pair with entry codes in setFadeInConf: FloorPanel04
					// enters with 4 and exits with 5, FloorPanel05 with 5 and 7, FloorPanel06 with
					// 6 and 8.
					if(isFloor04)
					{
						roomObjects[1].SetActive(true);
						fadeOutPanel(FloorPanel04, 5);
					}
					if(isFloor05)
					{
						roomObjects[2].SetActive(true);
						fadeOutPanel(FloorPanel05, 7);
					}
					if(isFloor06)
					{
						roomObjects[3].SetActive(true);
						fadeOutPanel(FloorPanel06, 8);
					}
			        break;
	        }
		}
    }

    public void fadeOutPanel(GameObject tarObj, int zmNum)
    {
		// Fades tarObj's CanvasGroup to 0 over 0.4 s, then setFadeOutConf applies zmNum. Returns
		// without effect while another transition holds isMove.
		if (isMove) {

			isMove = false;


			// Only the last step out (code 1) in a player build touches ads here. If slot 2 is up,
			// it is swapped for slot 1. Otherwise slot 1 is shown when leaving either of the two
			// panels named below. Other Room01 panels get slot 1 back later, in setFadeOutConf.
			if(zmNum == 1 && !Application.isEditor)
   			{
				
				//クッキー・ジュークボックスを経由して戻る場合
   				if(isNowAdfuri2)
   				{
					isNowAdfuri2 = false;

					if(Application.systemLanguage == SystemLanguage.Japanese)
					{
						AdfurikunUtility.instance.hideCustomSizeAd(ad2);
   					}
					else
					{
						adMovieNativeUtil.hideMovieNativeAdView();
						adMovieNativeUtil.loadMovieNativeAdView();
					}
   					
					isNowAdfuri = true;

					if(Application.systemLanguage == SystemLanguage.Japanese)
					{
						AdfurikunUtility.instance.showCustomSizeAd(ad1);
					}
					else
					{
						setAdfuriNativeMovie(panelObj);
					}
					Resources.UnloadUnusedAssets();
   				}

   				else if(tarObj.name == "R01_Recipe00_00" || tarObj.name == "R01_BathroomDoor00_00")
   				{
   					isNowAdfuri = true;
					Resources.UnloadUnusedAssets();
					if(Application.systemLanguage == SystemLanguage.Japanese)
					{
						AdfurikunUtility.instance.showCustomSizeAd(ad1);
					}
					else
					{
						setAdfuriNativeMovie(panelObj);
					}
   				}
   			}

			// Puts the panel back at the canvas origin, as fadeInModule does, before fading.
			tarObj.transform.localPosition = new Vector3(0,0,0);
	        tarObj.GetComponent<CanvasGroup>().DOFade(0, .4f).OnComplete (() => {
		        setFadeOutConf(tarObj, zmNum);
	        });
		}
    }

    /// <summary>
    /// Completion of a fade-out: the panel stops taking input and isMove is released before the
    /// code is applied. Codes 1 to 4 set the zoom level the view returns to: NORMAL, ZOOM1, ZOOM2,
    /// ZOOM3. Codes 5, 7 and 8 close a floor panel and clear isNextStage and that floor's flag.
    /// </summary>
    void setFadeOutConf(GameObject tarObj, int zmNum)
    {
        tarObj.GetComponent<CanvasGroup>().interactable = false;
        tarObj.GetComponent<CanvasGroup>().blocksRaycasts = false;

        isMove = true;

        switch (zmNum)
        {
	        case 1:
		        isZoomUp = false;
				nowZoomState = zoomState.NORMAL;
				// Brings slot 1 back only when no floor is open, the panel is not one of the three
				// handled elsewhere, and the last room turned to is Room01. nextRoomObj stays null
				// until the first turn, so before any turn the ad is not shown here.
				if (!Application.isEditor && nextRoomObj != null && !isFloor04 && !isFloor06 && !isFloor05 && tarObj.name != "R01_TV00_00" && tarObj.name != "R01_Recipe00_00" && tarObj.name != "R01_BathroomDoor00_00" && nextRoomObj.name == "Room01")
		        {
					isNowAdfuri = true;
					Resources.UnloadUnusedAssets();
   					if(Application.systemLanguage == SystemLanguage.Japanese)
					{
						AdfurikunUtility.instance.showCustomSizeAd(ad1);
					}
					else
					{
						setAdfuriNativeMovie(panelObj);
					}
   					
				}
		        break;

	        case 2:
	        	isZoomUp = true;
		        nowZoomState = zoomState.ZOOM1;
		        // Returning to level 1 over the TV panel shows slot 2 again, which fadeInModule
		        // hid when the deeper panel opened.
		        if(fadeInObj01.name == "R01_TV00_00")
		        {
                    if (Application.systemLanguage != SystemLanguage.Japanese)
                    {
                        isNowAdfuri2 = true;
                        setAdfuriNativeMovie(panelObj2);
                    }
                    else
                    {
                        setAdFuriPanel2();
                    }
                }
		        break;

	        case 3:
		        isZoomUp = true;
		        nowZoomState = zoomState.ZOOM2;
		        break;

		    case 4:
		        isZoomUp = true;
		        nowZoomState = zoomState.ZOOM3;
		        break;

			case 5:
      			isZoomUp = false;
				nowZoomState = zoomState.NORMAL;
				isNextStage = false;
				isFloor04 = false;	
				// Also hides whatever fadeInObj01 currently holds: the floor panel itself, or the
				// last level-1 panel opened on that floor.
				fadeInObj01.GetComponent<CanvasGroup>().interactable = false;
				fadeInObj01.GetComponent<CanvasGroup>().blocksRaycasts = false;
				fadeInObj01.GetComponent<CanvasGroup>().alpha = 0;
		        break;
		     
		      case 6:
				nowZoomState = zoomState.ZOOM1;
				fadeInObj02.GetComponent<CanvasGroup>().interactable = false;
				fadeInObj02.GetComponent<CanvasGroup>().blocksRaycasts = false;
				fadeInObj02.GetComponent<CanvasGroup>().alpha = 0;
		        break;
		     
		     case 7:
      			isZoomUp = false;
				nowZoomState = zoomState.NORMAL;
				isNextStage = false;
				isFloor05 = false;	
				fadeInObj01.GetComponent<CanvasGroup>().interactable = false;
				fadeInObj01.GetComponent<CanvasGroup>().blocksRaycasts = false;
				fadeInObj01.GetComponent<CanvasGroup>().alpha = 0;
		        break;
		     
		     case 8:
		        isZoomUp = false;
				nowZoomState = zoomState.NORMAL;
				isNextStage = false;
				isFloor06 = false;	
				fadeInObj01.GetComponent<CanvasGroup>().interactable = false;
				fadeInObj01.GetComponent<CanvasGroup>().blocksRaycasts = false;
				fadeInObj01.GetComponent<CanvasGroup>().alpha = 0;
		        break;
        }
        visibleBtn();
    }

    public void fadeInModule(GameObject tarObj, int fadeNum)
    {
		// Common entry for showing any panel or cut-scene frame. It takes the isMove lock, hides
		// ads that would cover the panel and hides the navigation buttons. It then moves tarObj to
		// the origin and fades its CanvasGroup to 1 over 0.4 s, after which setFadeInConf applies
		// fadeNum.
		if (isMove) {
			isMove = false;
			// Slot 2 stays up only when the panel opened is the one named R02_ShoeBoxAll00; slot 1
			// is hidden for every panel.
			if(!Application.isEditor && tarObj.name != "R02_ShoeBoxAll00" && isNowAdfuri2)
			{
				isNowAdfuri2 = false;

				if(Application.systemLanguage == SystemLanguage.Japanese)
				{
					AdfurikunUtility.instance.hideCustomSizeAd(ad2);
				}
				else
				{
					adMovieNativeUtil.hideMovieNativeAdView();
					adMovieNativeUtil.loadMovieNativeAdView();
				}
			}

			if(!Application.isEditor && isNowAdfuri)
			{
   				isNowAdfuri = false;

					if(Application.systemLanguage == SystemLanguage.Japanese)
					{
						AdfurikunUtility.instance.hideCustomSizeAd(ad1);
					}
					else
					{
						adMovieNativeUtil.hideMovieNativeAdView();
						adMovieNativeUtil.loadMovieNativeAdView();
					}
			}

	        inVisibleBtn();
	        tarObj.transform.localPosition = new Vector3(0,0,0);
		    tarObj.GetComponent<CanvasGroup>().DOFade(1, .4f).OnComplete (() => {
			    setFadeInConf(tarObj, fadeNum);
		    });
		}
    }

    /// <summary>
    /// Runs after the fade-in: makes the panel interactive, releases isMove, then dispatches on the
    /// code. Codes 1 to 3 open a zoom level and record the panel, and 4 to 6 enter a floor panel.
    /// Codes 7, 8 and 9 replace the panel at level 1, 2 or 3 with tarObj without touching
    /// nowZoomState. Code 38 replaces levels 1 and 2 at once, and codes 10 to 41 chain cut-scene
    /// steps.
    /// </summary>
    void setFadeInConf(GameObject tarObj, int zmNum)
    {
        tarObj.GetComponent<CanvasGroup>().interactable = true;
        tarObj.GetComponent<CanvasGroup>().blocksRaycasts = true;
        isMove = true;

        // Opening the TV panel shows ad slot 2: the native movie over panelObj2 on non-Japanese
        // systems, otherwise setAdFuriPanel2, which registers slot 2 on first use.
        if (tarObj.name == "R01_TV00_00")
        {
            if (Application.systemLanguage != SystemLanguage.Japanese)
            {
                isNowAdfuri2 = true;
                setAdfuriNativeMovie(panelObj2);
            }
            else
            {
                setAdFuriPanel2();
            }
        }
        switch (zmNum)
        {
	        case 1:
		        isZoomUp = true;
		        fadeInObj01 = tarObj;
		        nowZoomState = zoomState.ZOOM1;
		        visibleBtn();
		        break;

	        case 2:
		        isZoomUp = true;
		        fadeInObj02 = tarObj;
		        nowZoomState = zoomState.ZOOM2;
		        visibleBtn();
		        break;

	        case 3:
		        isZoomUp = true;
		        fadeInObj03 = tarObj;
		        nowZoomState = zoomState.ZOOM3;
		        visibleBtn();
		        break;
		       
		     // Entering the bathroom floor hides the room at roomObjects[1] and clears both
		     // earlier zoom panels. fadeInObj01 becomes the floor panel, so zoomDown in the NORMAL
		     // state can fade it back out. fadeInObj02 is hidden only if a level-2 zoom set it.
		     case 4:
		     	UnityEngine.Debug.Log("3");
		     	roomObjects[1].SetActive(false);
		        fadeInObj01.GetComponent<CanvasGroup>().interactable = false;
				fadeInObj01.GetComponent<CanvasGroup>().blocksRaycasts = false;
				fadeInObj01.GetComponent<CanvasGroup>().alpha = 0;
				fadeInObj01 = tarObj; 
		        isZoomUp = false;
		        nowZoomState = zoomState.NORMAL;
		        visibleBtn();

		        if (fadeInObj02 != null)
		        {
		        fadeInObj02.GetComponent<CanvasGroup>().interactable = false;
				fadeInObj02.GetComponent<CanvasGroup>().blocksRaycasts = false;
				fadeInObj02.GetComponent<CanvasGroup>().alpha = 0;
		        }
		        break;
		        
		        // Same as the entry above but for FloorPanel05, hiding roomObjects[2]; isNextStage
		        // and isFloor05 were already set by the door button before the fade.
		        case 5:
		     	roomObjects[2].SetActive(false);
		        fadeInObj01.GetComponent<CanvasGroup>().interactable = false;
				fadeInObj01.GetComponent<CanvasGroup>().blocksRaycasts = false;
				fadeInObj01.GetComponent<CanvasGroup>().alpha = 0;
				fadeInObj01 = tarObj; 
				isZoomUp = false;
		        nowZoomState = zoomState.NORMAL;
		        visibleBtn();


		        if (fadeInObj02 != null)
		        {
		        fadeInObj02.GetComponent<CanvasGroup>().interactable = false;
				fadeInObj02.GetComponent<CanvasGroup>().blocksRaycasts = false;
				fadeInObj02.GetComponent<CanvasGroup>().alpha = 0;
		        }
		        break;
		     
		     // FloorPanel06 variant, hiding roomObjects[3].
		     case 6:
		     	roomObjects[3].SetActive(false);
		        fadeInObj01.GetComponent<CanvasGroup>().interactable = false;
				fadeInObj01.GetComponent<CanvasGroup>().blocksRaycasts = false;
				fadeInObj01.GetComponent<CanvasGroup>().alpha = 0;
				fadeInObj01 = tarObj; 
				isZoomUp = false;
		        nowZoomState = zoomState.NORMAL;
		        visibleBtn();

		        if (fadeInObj02 != null)
		        {
		        fadeInObj02.GetComponent<CanvasGroup>().interactable = false;
				fadeInObj02.GetComponent<CanvasGroup>().blocksRaycasts = false;
				fadeInObj02.GetComponent<CanvasGroup>().alpha = 0;
		        }
		        break;
		        
		        // Used after a puzzle or cut-scene completes: the old level-1 panel is made
		        // invisible and non-interactive and tarObj takes its place, so the next zoomDown
		        // fades out the new panel.
		        case 7:

		        fadeInObj01.GetComponent<CanvasGroup>().interactable = false;
				fadeInObj01.GetComponent<CanvasGroup>().blocksRaycasts = false;
				fadeInObj01.GetComponent<CanvasGroup>().alpha = 0;
				fadeInObj01 = tarObj; 
				isZoomUp = true;
		        visibleBtn();
		        break;
		        
		      // Level-2 version of code 7; fadeInObj02 must already hold a panel, so this code
		      // belongs to calls made while a level-2 panel is open.
		      case 8:
		      	fadeInObj02.GetComponent<CanvasGroup>().interactable = false;
				fadeInObj02.GetComponent<CanvasGroup>().blocksRaycasts = false;
				fadeInObj02.GetComponent<CanvasGroup>().alpha = 0;
				fadeInObj02 = tarObj; 
				isZoomUp = true;
		        visibleBtn();
		        break;
		        
		        
		     // Level-3 version of code 7; fadeInObj03 must already hold a panel.
		     case 9:

		     	fadeInObj03.GetComponent<CanvasGroup>().interactable = false;
				fadeInObj03.GetComponent<CanvasGroup>().blocksRaycasts = false;
				fadeInObj03.GetComponent<CanvasGroup>().alpha = 0;
				fadeInObj03 = tarObj; 
				isZoomUp = true;
		        visibleBtn();

		        break;
		        
		      // Cut-scene steps: each code waits 1.4 s and then Invokes the named method, which
		      // fades in the next frame with the next code or ends the scene. Invoke finds the
		      // method by name at run time, so renaming one breaks its chain. isMove was already
		      // released above, so the chained fadeInModule is accepted.
		      case 10:
		        Invoke("movie_Movie_Poker01", 1.4f);
		        break;
		        
		       case 11:
		        Invoke("Get_Box", 1.4f);
		        break;
		        
		       case 12:
		        Invoke("movie_Movie_Bathroom01", 1.4f);
		        break;
		        
		       case 13:
		        Invoke("Open_Bathroom", 1.4f);
		        break;
		        
		       case 14:
		        Invoke("movie_Movie_Dog00_01", 1.4f);
		        break;
		        
		        case 15:
		        Invoke("movie_Movie_Dog00_02", 1.4f);
		        break;
		        
		        case 16:
		        Invoke("GetDogCoin", 1.4f);
		        break;
		        
		        case 17:
                    // The fan sound starts as soon as the first frame is up, and this step waits
                    // 1.8 s instead of 1.4 s.
                    SoundManager.Instance.PlayFan();
                    Invoke("movie_Movie_Fan01_01", 1.8f);
		        break;
		        
		        case 18:
		        Invoke("movie_Movie_Fan02_02", 1.4f);
		        break;
		        
		        case 19:
                    SoundManager.Instance.PlayputPot();
                    Invoke("endMovieFan", 1.4f);
		        break;
		        
		        case 20:
		        Invoke("movie_Movie_Kitchen01", 1.4f);
		        break;
		        
		        case 21:
		        Invoke("Open_Kitchen", 1.4f);
		        break;
		        
		        case 22:
		        Invoke("movie_Movie_Soap01", 1.4f);
		        break;
		        
		        case 23:
		        Invoke("getKnob", 1.4f);
		        break;
		        
		        case 24:
		        Invoke("movie_Movie_Dog01_01", 1.4f);
		        break;
		        
		        case 25:
		        Invoke("movie_Movie_Dog01_02", 1.4f);
		        break;
		        
		        case 26:
		        Invoke("GetDogBedKey", 1.4f);
		        break;
		        
		        case 27:
		        Invoke("movie_Movie_Bedroom01", 1.4f);
		        break;
		        
		        case 28:
		        Invoke("Open_Bedroom", 1.4f);
		        break;
		        
		        case 29:
		        Invoke("movie_Movie_Dog02_01", 1.4f);
		        break;
		        
		        case 30:
		        Invoke("movie_Movie_Dog02_02", 1.4f);
		        break;
		        
		        case 31:
		        Invoke("GetDogWing", 1.4f);
		        break;
		        
		        case 32:
		        Invoke("movie_Movie_Windmill01", 1.4f);
		        break;
		        
		        case 33:
		        Invoke("nextWindmill", 1.4f);
		        break;
		        
		        case 34:
		        Invoke("movie_Movie_Fireplace01", 1.4f);
		        break;
		        
		        case 35:
		        Invoke("nextFirePlace", 1.4f);
		        break;
		        
		        case 36:
		        Invoke("movie_Movie_Pot01", 1.4f);
		        break;
		        
		        case 37:
		        Invoke("goPot", 1.4f);
		        break;
		        
		       // Used by Btn_R05_Pot00_02: closes both the level-1 and level-2 panels, then shows
		       // tarObj as the only level-1 panel with nowZoomState ZOOM1, so one zoomDown returns
		       // to the view below. fadeInObj02 must hold a panel.
		       case 38:
		     	fadeInObj01.GetComponent<CanvasGroup>().interactable = false;
				fadeInObj01.GetComponent<CanvasGroup>().blocksRaycasts = false;
				fadeInObj01.GetComponent<CanvasGroup>().alpha = 0;

		        fadeInObj02.GetComponent<CanvasGroup>().interactable = false;
				fadeInObj02.GetComponent<CanvasGroup>().blocksRaycasts = false;
				fadeInObj02.GetComponent<CanvasGroup>().alpha = 0;
				fadeInObj01 = tarObj; 
				nowZoomState = zoomState.ZOOM1;
				isZoomUp = true;
		        visibleBtn();
		        break;
		        
		      case 39:
		        Invoke("movieMovie_Door01", 1.4f);
		        break;
		        
		      case 40:
		        Invoke("nextDoor", 1.4f);
		        break;
		        
		      case 41:
		        Invoke("Btn_R00_End", 1.4f);
		        break;
		    
        }
    }

	//配列チェック

	private bool checkArrayNum(int[] checkTarArray, int[] checkAnsArray)
	{
		// Element-wise equality: every index of checkTarArray is compared with the same index of
		// checkAnsArray, so the answer array must be at least as long. For example, {2,1,0}
		// against {2,1,0} gives true and {2,0,0} gives false.
		int intCt = 0;
		bool isOkCt = true;
		foreach(int intTarCt in checkTarArray)
		{
			if(intTarCt != checkAnsArray[intCt])
			{
				isOkCt = false;
			}
			intCt ++;
		}
		return isOkCt;
	}

	//bool型取得
	private bool getBoolCheck(string strBoolName)
	{
		// Only a stored 1 counts as true; a missing key reads as 0 and so as false, which is how
		// every flag starts on a fresh install.
		if(PlayerPrefs.GetInt(strBoolName) == 1)
		{
			return true;
		}
		else
		{
			return false;
		}
	}

	//bool型情報保存
	private void setBoolCheck(string strBoolName, bool isTar)
	{
		// Writes 1 or 0 and saves PlayerPrefs immediately, so each progress flag is persisted the
		// moment it is set.
		if(isTar)
		{
			PlayerPrefs.SetInt(strBoolName, 1);
		}
		else
		{
			PlayerPrefs.SetInt(strBoolName, 0);
		}
		PlayerPrefs.Save();
	}
	
	//アイテム取得
	private void getItem(string strItemName)
	{
		// Saves the item flag, adds the item to ItemManager's list and plays the pickup sound.
		// delItem only removes the item from the list and leaves the flag at 1.
		setBoolCheck(strItemName, true);

		ItemManager itemCs = ItemManager.GetComponent<ItemManager>();
        itemCs.setItemList(strItemName);
        SoundManager.Instance.PlayGetItemAudio();
    }

	//アイテム消費
	private void delItem(string strItemName)
	{
		ItemManager itemCs = ItemManager.GetComponent<ItemManager>();
		itemCs.delItemList(strItemName);
	}

	//ズーム0の対象のパネルを取得
	private GameObject getZoom0Panel(int zoomNum)
	{
		// Chooses the level-0 array for the current view. On a floor panel it checks isFloor06,
		// then isFloor04, and otherwise uses floor05; in a room it goes by roomNum 0 to 3. Any
		// other roomNum leaves the result null. zoomNum indexes the chosen array directly.
		GameObject tarFadeInObj = null;
		if(isNextStage)
		{
			if(isFloor06)
			{
				tarFadeInObj = floor06Zoom00[zoomNum];
			}

			else if(isFloor04)
			{
				tarFadeInObj = floor04Zoom00[zoomNum];
			}

			else 
			{
				tarFadeInObj = floor05Zoom00[zoomNum];
			}
		}

		else
		{

			switch (roomNum)
			{
			case 0:
				tarFadeInObj = floor00Zoom00[zoomNum];
				break;
	
			case 1:
				tarFadeInObj = floor01Zoom00[zoomNum];
				break;
	
			case 2:
				tarFadeInObj = floor02Zoom00[zoomNum];
				break;
	
			case 3:
				tarFadeInObj = floor03Zoom00[zoomNum];
				break;
			}
		}
		return tarFadeInObj;
	}

	//ズーム1の対象のパネルを取得
	private GameObject getZoom1Panel(int zoomNum)
	{
		// Same selection as getZoom0Panel, over the Zoom01 arrays.
		GameObject tarFadeInObj = null;
		if(isNextStage)
		{
			if(isFloor06)
			{
				tarFadeInObj = floor06Zoom01[zoomNum];
			}
			else if(isFloor04)
			{
				tarFadeInObj = floor04Zoom01[zoomNum];
			}
			else 
			{
				tarFadeInObj = floor05Zoom01[zoomNum];
			}
		}
		else
		{
			
			switch (roomNum)
			{
				case 0:
					tarFadeInObj = floor00Zoom01[zoomNum];
					break;
				
				case 1:
					tarFadeInObj = floor01Zoom01[zoomNum];
					break;
				
				case 2:
					tarFadeInObj = floor02Zoom01[zoomNum];
					break;
				
				case 3:
					tarFadeInObj = floor03Zoom01[zoomNum];
					break;
			}
		}
		return tarFadeInObj;
	}

	//オブジェクトをクリック：ズーム０のレイヤーの番号
	public void pushZoom00Btn(int zoomNum)
	{
		// Tap on an object in the room or floor view: opens level 1 with the panel found for
		// zoomNum.
		fadeInModule(getZoom0Panel(zoomNum), 1);
	}

	//オブジェクトをクリック：ズーム１のレイヤーの番号
	public void pushZoom01Btn(int zoomNum)
	{
		// Tap inside a level-1 panel: opens level 2 with the panel found for zoomNum.
		fadeInModule(getZoom1Panel(zoomNum), 2);
	}



    /********
    アイテムGET
    ********/

    //トランプの箱
    public void Btn_R00_Door00_00()
    {
        // The fixed buttons below open one particular panel whatever roomNum is.
        fadeInModule(floor00Zoom00[1],1);
    }

    //家訓
    public void Btn_R00_Memo00_00()
    {
        fadeInModule(floor00Zoom00[3], 1);
    }

    //スキーウェア
	public void Btn_R00_Ski00_00()
    {
        fadeInModule(floor00Zoom00[4], 1);
    }

	//バスルームを開ける新
	public void Btn_R01_BathroomDoor()
    {
        // The flags are set before the fade, so getZoom0Panel and the visibleBtn call in code 4
        // already treat the view as FloorPanel04.
        isNextStage = true;
        isFloor04 = true;
        fadeInModule(FloorPanel04, 4);
	}

    //レシピ本
    public void Btn_R01_Recipe00_00()
    {
        fadeInModule(floor01Zoom00[1] ,1);
    }

    //テレビ台
    public void Btn_R01_TV00_00()
    {
        fadeInModule(floor01Zoom00[2], 1);
    }

    //ダーツ
    public void Btn_R02_Darts00_00()
    {
        fadeInModule(floor02Zoom00[0], 1);
    }

	//キッチンに移動
	public void Btn_R02_KitchenDoor00()
    {
        isNextStage = true;
        isFloor05 = true;
        fadeInModule(FloorPanel05, 5);
	}

	//ベットルームを開ける
	public void Btn_R03_BedroomDoor00()
    {
        isNextStage = true;
     	isFloor06 = true;
        fadeInModule(FloorPanel06, 6);
	}

    //カーペット
    public void Btn_R03_Carpet00_00()
    {
        fadeInModule(floor03Zoom00[1], 1);
    }

    public void Btn_R03_Fan00_00()
    {
        fadeInModule(floor03Zoom00[2], 1);
    }

    //ソファ
    public void Btn_R03_Sofa00_00()
    {
        fadeInModule(floor03Zoom00[3], 1);
    }

    //バス
    public void Btn_R04_Bath00_00()
    {
        fadeInModule(floor04Zoom00[0], 1);
    }

    //ラバトリー
    public void Btn_R04_Lavatory00_00()
	{
        fadeInModule(floor04Zoom00[1], 1);
	}
	
	public void Btn_R04_Lavatory00_01()
	{
        SoundManager.Instance.PlayWaterShed();
        // The water sound plays immediately, before the 0.4 s fade opens the level-2 panel.
        fadeInModule(floor04Zoom01[0], 2);
	}

    //三面鏡
    public void Btn_R04_Mirror00_00()
    {
        fadeInModule(floor04Zoom00[2], 1);
    }
    
    //窓
	public void Btn_R04_Window00_00()
	{
        fadeInModule(floor04Zoom00[3], 1);
	}

    //チーズ
    public void Btn_R05_Cheese00_00()
    {
        fadeInModule(floor05Zoom00[1], 1);
    }

    //ベット
    public void Btn_R06_Bed00_00()
    {
        fadeInModule(floor06Zoom00[0], 1);
    }

	public void Btn_R06_Bed00_01()
    {
        fadeInModule(floor06Zoom01[0], 2);
    }

    //本棚
	public void Btn_R06_Shelf00_00()
	{
        fadeInModule(floor06Zoom00[2], 1);
	}

    public void Btn_R06_Shelf01_00()
	{
        fadeInModule(floor06Zoom00[3], 1);
	}

    /**********
    アイテムGET
    **********/
    
    //ポーカーカード
	public void Btn_Get_Poker_00()
	{
		// Pickup pattern used by the Btn_Get handlers: the flag check makes a second tap do
		// nothing, the pickup is hidden, getItem saves the flag, and the hint count advances.
		if(!getBoolCheck("Item_Poker_00"))
		{
			Image_Get_Poker_00.SetActive(false);
			Btn_Get_Poker.SetActive(false);
			getItem("Item_Poker_00");
            hintManager.setHintCt(1);
		}
	}

	public void Btn_R01_Fireplace_01()
    {
        // Item-use pattern: acts only if the selected item name matches. It consumes the item,
        // saves a progress flag, turns on Movie_Panel and starts the cut-scene with code 10. That
        // code leads to movie_Movie_Poker01 and then Get_Box.
        if (itemManager.getSelectItemName() == "Item_Poker_00")
        {
            delItem("Item_Poker_00");
            setBoolCheck("isPoker", true);
            Movie_Panel.SetActive(true);
            fadeInModule(Movie_Poker00, 10);
            hintManager.setHintCt(2);
        }
	}

	//動画：ポーカー
	private void movie_Movie_Poker01()
	{
        SoundManager.Instance.PlayPoker();
        fadeInModule(Movie_Poker01, 11);
	}

	//動画終了：ポーカー
	private void Get_Box()
	{
		// Last step of the poker scene: hides both frames and the movie panel and grants the box,
		// showing it in the item panel. It then uses code 8 to open floor01Zoom02[1] in place of
		// the current level-2 panel; this is the panel Btn_R01_Fireplace_00 shows once isPoker is
		// set.
		Movie_Poker00.SetActive(false);
		Movie_Poker01.SetActive(false);
		Movie_Panel.SetActive(false);
		getItem("Item_Box_00");
		itemManager.visibleItemPanel("Item_Box_00");
        fadeInModule(floor01Zoom02[1] ,8);
        visibleBtn();
    }

	//箱の上のアルファベットをクリック
	public void Btn_BoxAlpha(int btnNum)
	{
		// Each press advances one letter and then compares all three. On a match the flag blocks
		// further presses and the buttons hide. nextBox00 follows 0.5 s later, and getCoin 1 s
		// after that.
		if(!getBoolCheck("checkBox"))
		{
			SoundManager.Instance.PlayPushButtonAudio();
			intBoxCt[btnNum] = countBoxAlpha (btnNum, (intBoxCt[btnNum]));
			if (checkArrayNum(intBoxCt, intBoxAnsCt))
			{
				setBoolCheck("checkBox", true);
				inVisibleBtn();
				Invoke("nextBox00", 0.5f);
			}
		}
	}
	
	private int countBoxAlpha(int btnNum, int tarCt)
	{
		// Cycles 0, 1, 2, 0 and shows the matching sprite at native size; the other count
		// functions below follow the same pattern with their own limits.
		tarCt ++;
		if(tarCt > 2)
		{
			tarCt = 0;
		}
		
		Image_BoxAlpha[btnNum].GetComponent<Image>().sprite = Sp_Box_Num[tarCt];
		Image_BoxAlpha[btnNum].GetComponent<Image>().SetNativeSize();
		
		return tarCt;
	}

	//箱を開ける
	private void nextBox00()
	{
        SoundManager.Instance.PlayReceiver();
		Invoke("getCoin", 1f);
	}

	//コイン取得
	private void getCoin()
	{
		// Swaps Item_Box_00 for Item_Box_01 in the inventory; the coin itself is granted by
		// Btn_GetCoin.
		itemManager.closeItemPanel();
		delItem("Item_Box_00");
		getItem("Item_Box_01");
        visibleBtn();
		itemManager.visibleItemPanel("Item_Box_01");
	}

	public void Btn_GetCoin()
	{
		// Tap on the opened box in the item panel: consumes Item_Box_01 and grants the coin, once.
		if(!getBoolCheck("Item_Coin00_00"))
		{
            itemManager.closeItemPanel();
            delItem("Item_Box_01");
            hintManager.setHintCt(3);
            getItem("Item_Coin00_00");
            visibleBtn();
            itemManager.visibleItemPanel("Item_Coin00_00");
		}
	}

	//ジュークボックスを触った時
	public void Btn_R00_Jukebox00_00()
	{
		// Opens the furthest jukebox stage by testing flags from last to first: letters solved,
		// second coin in, digits solved, first coin in, otherwise the initial panel.
		if(getBoolCheck("checkJukeAlpha"))
		{
			fadeInModule(floor00Zoom03[1], 1);
		}
		else if(getBoolCheck("isCoin01"))
		{
			fadeInModule(floor00Zoom03[0], 1);
		}
		else if(getBoolCheck("checkJukeNum"))
		{
			fadeInModule(floor00Zoom02[0], 1);
		}
		else if(getBoolCheck("isCoin00"))
		{
			fadeInModule(floor00Zoom01[2], 1);
		}
		else
		{
			fadeInModule(floor00Zoom00[2], 1);
		}
	}

	//ジュークボックスにコインを入れる
	public void Btn_R00_Jukebox00_01()
	{
		// The coin is consumed and the flag saved at once; after 1 s delayJuke00 swaps the level-1
		// panel for floor00Zoom01[2] with code 7.
		if(itemManager.getSelectItemName() == "Item_Coin00_00")
		{
            SoundManager.Instance.PlayputPot();
            delItem("Item_Coin00_00");
			setBoolCheck("isCoin00", true);
			Invoke("delayJuke00", 1f);
		}
	} 
	
	private void delayJuke00()
	{
		fadeInModule(floor00Zoom01[2], 7);
	}
	
	private void Btn_R00_Jukebox00_02()
	{
		// Invoked by name from delayJuke after the digits are solved; shows floor00Zoom02[0] as
		// the new level-1 panel.
		fadeInModule(floor00Zoom02[0], 7);
		visibleBtn();
	}

	//バスルームのカギ
	public void Btn_Get_BathroomKey_00()
	{
		if(!getBoolCheck("Item_BathroomKey_00"))
		{
			Image_Get_BathroomKey_00.SetActive(false);
			Get_BathroomKey.SetActive(false);
			getItem("Item_BathroomKey_00");
            hintManager.setHintCt(4);
		}

	}

	//ジュークボックスに数字を入れる
	private void delayJuke()
	{
		// The panel swap follows 0.6 s after the receiver sound starts.
		Invoke("Btn_R00_Jukebox00_02", 0.6f);
        SoundManager.Instance.PlayReceiver();
    }

	public void Btn_JukeNumAlpha(int btnNum)
	{
		// Four digits each cycling 0 to 9; the check runs after every press, so the lock opens on
		// the press that completes the answer.
		if(!getBoolCheck("checkJukeNum"))
		{
			SoundManager.Instance.PlayPushButtonAudio();
			intJukeNumCt[btnNum] = countJukeNum (btnNum, (intJukeNumCt[btnNum]));
			if (checkArrayNum(intJukeNumCt, intJukeNumAnsCt))
			{
				setBoolCheck("checkJukeNum", true);
				inVisibleBtn();
				Invoke("delayJuke", 0.2f);
			}
		}

	}
	
	private int countJukeNum(int btnNum, int tarCt)
	{
		tarCt ++;
		if(tarCt > 9)
		{
			tarCt = 0;
		}
		
		Image_JukeNum[btnNum].GetComponent<Image>().sprite = Sp_JukeNum_Num[tarCt];
		Image_JukeNum[btnNum].GetComponent<Image>().SetNativeSize();
		
		return tarCt;
	}
	
	public void Btn_R01_BathroomDoor00_00()
    	{
		// Shows the opened door panel once isBathroom is saved, otherwise the locked one.
		if(getBoolCheck("isBathroom"))
		{
			fadeInModule(floor01Zoom01[0], 1);
		}
		else
		{
			fadeInModule(floor01Zoom00[0], 1);
		}

	}

	public void Btn_R01_BathroomDoor00_01()
	{
		// Any other item, or none, plays the locked-door sound; the right key starts the two-frame
		// door scene (codes 12 and 13) that ends in Open_Bathroom.
		if(itemManager.getSelectItemName() == "Item_BathroomKey_00")
		{
			delItem("Item_BathroomKey_00");
			setBoolCheck("isBathroom", true);
			Movie_Panel.SetActive(true);
			fadeInModule(Movie_Bathroom00, 12);
		}
		else
		{
            SoundManager.Instance.PlayDoNotOpenAudio();
		}
    }

	private void movie_Movie_Bathroom01()
	{
        SoundManager.Instance.PlayKeyOpen2();
        fadeInModule(Movie_Bathroom01, 13);
	}

	private void Open_Bathroom()
	{
		Movie_Bathroom00.SetActive(false);
		Movie_Bathroom01 .SetActive(false);
		Movie_Panel.SetActive(false);
		
		fadeInModule(floor01Zoom01[0] ,7);
        visibleBtn();
    }

	//ドライバーをGET
	public void Btn_Get_Driver()
	{
		if(!getBoolCheck("Item_Driver_00"))
		{
			Image_Get_Driver_00.SetActive(false);
			Btn_Get_Driver_00.SetActive(false);
            hintManager.setHintCt(5);
			getItem("Item_Driver_00");
		}
	}

	//段ボールを触ったとき
	public void Btn_R00_Box00_00()
	{
		// Opened box panel once isDriver is saved, otherwise the closed one.
		if(getBoolCheck("isDriver"))
		{
			fadeInModule(floor00Zoom01[0], 1);
		}
		else
		{
			fadeInModule(floor00Zoom00[0], 1);
		}
	}

	//ダンボールを開ける
    public void Btn_R00_Box00_01()
    {
        // The driver is consumed at once; delayBox swaps the level-1 panel 0.8 s later.
        if (itemManager.getSelectItemName() == "Item_Driver_00")
        {
            delItem("Item_Driver_00");
            setBoolCheck("isDriver", true);
            Invoke("delayBox", 0.8f);
           
        }
    }

	private void delayBox()
	{
        SoundManager.Instance.PlayputPot();
        fadeInModule(floor00Zoom01[0], 7);
    }

	//電池GET
	public void Btn_Get_Battery()
	{
		if(!getBoolCheck("Item_Battery_00"))
		{
			Image_Get_Battery_00.SetActive(false);
			Btn_Get_Battery_00.SetActive(false);
			getItem("Item_Battery_00");
			// Hint 6 is set by whichever of the battery and the first orange is picked up second.
			if(getBoolCheck("Item_Orange00_00"))
            {
                hintManager.setHintCt(6);
            }
		}
	}

	//オレンジGET
	public void Btn_Get_Orange00()
	{
		if(!getBoolCheck("Item_Orange00_00"))
		{
			Image_Get_Orange00_00.SetActive(false);
			Btn_Get_Orange00_00.SetActive(false);
			getItem("Item_Orange00_00");
            if (getBoolCheck("Item_Battery_00"))
            {
                hintManager.setHintCt(6);
            }
        }
	}

	//犬にオレンジ
	public void Btn_Get_DogCoin()
	{
		// One dog handler for three oranges. Each orange starts its own three-frame scene (codes
		// 14-16, 24-26, 29-31), ending in GetDogCoin, GetDogBedKey or GetDogWing.
		if(itemManager.getSelectItemName() == "Item_Orange00_00")
		{
			delItem("Item_Orange00_00");
			setBoolCheck("isDogCoin", true);
			Movie_Panel.SetActive(true);
            fadeInModule(Movie_Dog00_00, 14);
		}

		else if(itemManager.getSelectItemName() == "Item_Orange01_00")
		{
			delItem("Item_Orange01_00");
			setBoolCheck("isDogBedKey", true);
			Movie_Panel.SetActive(true);
			fadeInModule(Movie_Dog01_00, 24);
		}
		else if(itemManager.getSelectItemName() == "Item_Orange02_00")
		{
			delItem("Item_Orange02_00");
			setBoolCheck("isDogWing", true);
			Movie_Panel.SetActive(true);
			fadeInModule(Movie_Dog02_00, 29);
		}
	}

    private void stopSE()
    {
        // Stops the shared SoundManager audio source, cutting whatever is playing; the dog scenes
        // call it 0.6 s after starting the bath sound.
        SoundManager.Instance.audioSource.Stop();
    }

	private void movie_Movie_Dog00_01()
	{
        SoundManager.Instance.PlayBath();
        Invoke("stopSE", 0.6f);
        fadeInModule(Movie_Dog00_01, 15);
	}
	
	private void movie_Movie_Dog00_02()
	{
		fadeInModule(Movie_Dog00_02, 16);
	}
	
	private void GetDogCoin()
	{
		Movie_Dog00_00.SetActive(false);
		Movie_Dog00_01.SetActive(false);
		Movie_Dog00_02.SetActive(false);
		Movie_Panel.SetActive(false);
		getItem("Item_Coin01_00");
		itemManager.visibleItemPanel("Item_Coin01_00");
        hintManager.setHintCt(7);
        visibleBtn();
    }

	private void movie_Movie_Dog01_01()
	{
        SoundManager.Instance.PlayBath();
        Invoke("stopSE", 0.6f);
        fadeInModule(Movie_Dog01_01, 25);
	}
	
	private void movie_Movie_Dog01_02()
	{
		fadeInModule(Movie_Dog01_02, 26);
	}
	
	private void GetDogBedKey()
	{
		Movie_Dog01_00.SetActive(false);
		Movie_Dog01_01.SetActive(false);
		Movie_Dog01_02.SetActive(false);
		Movie_Panel.SetActive(false);
		getItem("Item_BedroomKey_00");
		itemManager.visibleItemPanel("Item_BedroomKey_00");
        hintManager.setHintCt(14);
        visibleBtn();
    }

	private void movie_Movie_Dog02_01()
	{
        SoundManager.Instance.PlayBath();
        Invoke("stopSE", 0.6f);
        fadeInModule(Movie_Dog02_01, 30);
	}
	
	private void movie_Movie_Dog02_02()
	{
		fadeInModule(Movie_Dog02_02, 31);
	}
	
	private void GetDogWing()
	{
		Movie_Dog02_00.SetActive(false);
		Movie_Dog02_01.SetActive(false);
		Movie_Dog02_02.SetActive(false);
		Movie_Panel.SetActive(false);
		getItem("Item_Wing_00");
		itemManager.visibleItemPanel("Item_Wing_00");
        hintManager.setHintCt(16);
        visibleBtn();
    }

	//ジュークにコイン
	public void Btn_R00_Jukebox00_03()
	{
		// Second coin: same flow as the first, with isCoin01 and delayJuke01 opening
		// floor00Zoom03[0].
		if(itemManager.getSelectItemName() == "Item_Coin01_00")
		{
            SoundManager.Instance.PlayputPot();
            delItem("Item_Coin01_00");
			setBoolCheck("isCoin01", true);
			Invoke("delayJuke01", 1f);
		}
	}
	
	private void delayJuke01()
	{
		fadeInModule(floor00Zoom03[0], 7);
	}

    //ジュークにアルファベット
    private void delayJuke02()
    {
		Invoke("Btn_R00_Jukebox00_04", 0.6f);
        SoundManager.Instance.PlayReceiver();
    }

	public void Btn_JukeAlpha(int btnNum)
	{
		// Four letters each cycling 0 to 3, checked against intJukeAlphaAnsCt after every press.
		if(!getBoolCheck("checkJukeAlpha"))
		{
			SoundManager.Instance.PlayPushButtonAudio();
			intJukeAlphaCt[btnNum] = countJukeAlpha (btnNum, (intJukeAlphaCt[btnNum]));
			if (checkArrayNum(intJukeAlphaCt, intJukeAlphaAnsCt))
			{
				setBoolCheck("checkJukeAlpha", true);
				inVisibleBtn();
				Invoke("delayJuke02", 0.2f);
			}
		}

	}
	
	private int countJukeAlpha(int btnNum, int tarCt)
	{
		tarCt ++;
		if(tarCt > 3)
		{
			tarCt = 0;
		}
		
		Image_JukeAlpha[btnNum].GetComponent<Image>().sprite = Sp_JukeAlpha_Num[tarCt];
		Image_JukeAlpha[btnNum].GetComponent<Image>().SetNativeSize();
		
		return tarCt;
	}
	
	private void Btn_R00_Jukebox00_04()
	{
		fadeInModule(floor00Zoom03[1], 7);
		visibleBtn();
	}

	//リモコンGET
	public void Btn_Get_RemoteController_00()
	{
		if(!getBoolCheck("Item_RemoteController_00"))
		{
			Image_Get_RemoteController_00.SetActive(false);
			Btn_Get_RemoteController.SetActive(false);
			getItem("Item_RemoteController_00");
            hintManager.setHintCt(8);
		}
	}

	//リモコンに変化
	public void Btn_Item_RemoteController_00()
	{
		// Tap on the remote in the item panel. If itemManager.boolRemocon() is true, or anything
		// other than the battery is selected, it only calls changeItemPanel. With the battery
		// selected it inserts it once, guarded by isSetBattery, and nextBattery follows 1.2 s
		// later.
		if(itemManager.boolRemocon())
		{
			itemManager.changeItemPanel();
		}
		
		else if(itemManager.getSelectItemName() == "Item_Battery_00")
		{
			if(!getBoolCheck("isSetBattery"))
			{
				itemManager.setBattery();
                SoundManager.Instance.PlaySwitchOn();
				setBoolCheck("isSetBattery", true);
				Invoke("nextBattery", 1.2f);
			}
		}

		else
		{
			itemManager.changeItemPanel();
		}
	}

	//電池をセットして次のアイテムを取得
	private void nextBattery()
	{
		// The Item_RemoteController_02 flag makes this run once; it consumes both remote items and
		// the battery before granting the working remote.
		if(!getBoolCheck("Item_RemoteController_02"))
		{
			delItem("Item_RemoteController_00");
			delItem("Item_RemoteController_01");
			delItem("Item_Battery_00");
			getItem("Item_RemoteController_02");
			itemManager.closeItemPanel();
			itemManager.visibleItemPanel("Item_RemoteController_02");
		}
	}

	//扇風機にリモコンを使用
	public void Btn_Movie_Fan00_00()
	{
		// The fan flag is saved and the kitchen key shown before the cut-scene starts; saveLoad
		// reveals the key from the same flag on restart.
		if(itemManager.getSelectItemName() == "Item_RemoteController_02")
		{
			delItem("Item_RemoteController_02");
			setBoolCheck("isMovieFan", true);
			Image_Get_KitchenKey_00.SetActive(true);
			Btn_Get_KitchenKey.SetActive(true);
			Movie_Panel.SetActive(true);
			fadeInModule(Movie_Fan00, 17);
			
		}
	}

	private void movie_Movie_Fan01_01()
	{
		fadeInModule(Movie_Fan01, 18);
	}

	private void movie_Movie_Fan02_02()
	{
		fadeInModule(Movie_Fan02, 19);
	}

	private void endMovieFan()
	{
		Movie_Fan00.SetActive(false);
		Movie_Fan01.SetActive(false);
		Movie_Fan02.SetActive(false);
		Movie_Panel.SetActive(false);
        visibleBtn();
    }

	//台所カギGET
	public void Btn_Get_KitchenKey_00()
	{
		// Gated on isMovieFan, the flag that reveals the key, rather than on the key's own item
		// flag.
		if(getBoolCheck("isMovieFan"))
		{
			Image_Get_KitchenKey_00.SetActive(false);
			Btn_Get_KitchenKey.SetActive(false);
            hintManager.setHintCt(9);
			getItem("Item_KitchenKey_00");
		}
	}

	public void Btn_R02_KitchenDoor00_01()
	{
		// Same door flow as the bathroom, using codes 20 and 21 and ending in Open_Kitchen.
		if(itemManager.getSelectItemName() == "Item_KitchenKey_00")
		{
			delItem("Item_KitchenKey_00");
			setBoolCheck("isKitchen", true);
			Movie_Panel.SetActive(true);
			fadeInModule(Movie_Kitchen00, 20);
			
		}
		else
		{
            SoundManager.Instance.PlayDoNotOpenAudio();
		}
    }
	
	private void movie_Movie_Kitchen01()
	{
        SoundManager.Instance.PlayKeyOpen2();
        fadeInModule(Movie_Kitchen01, 21);
	}
	
	private void Open_Kitchen()
	{
		Movie_Kitchen00.SetActive(false);
		Movie_Kitchen01 .SetActive(false);
		Movie_Panel.SetActive(false);
		fadeInModule(floor02Zoom01[0] ,7);
        visibleBtn();
    }

	public void Btn_R02_KitchenDoor00_00()
	{
		if(getBoolCheck("isKitchen"))
		{
			fadeInModule(floor02Zoom01[0], 1);
		}
		else
		{
			fadeInModule(floor02Zoom00[1], 1);
		}
	}

	//キッチンの食器棚
	
	public void Btn_Cabinet(int btnNum)
	{
		// Six switches each flip between 0 and 1. On a match the flag is saved, the cover sound
		// plays 0.2 s later, and the opened panel appears 1.4 s after that.
		if(!getBoolCheck("checkCabinet"))
		{
			SoundManager.Instance.PlayPushButtonAudio();
			intCabinetCt[btnNum] = countCabinet (btnNum, (intCabinetCt[btnNum]));
			if (checkArrayNum(intCabinetCt, intCabinetAnsCt))
			{
				setBoolCheck("checkCabinet", true);
				inVisibleBtn();
				Invoke("delayOpenCabinet", 0.2f);
			}
		}
	}

	private void delayOpenCabinet()
    {
        SoundManager.Instance.PlayCoverOpenAudio();
		Invoke("Btn_R05_Cabinet00_01", 1.4f);
	}

	private int countCabinet(int btnNum, int tarCt)
	{
		tarCt ++;
		if(tarCt > 1)
		{
			tarCt = 0;
		}
		
		Image_Cabinet[btnNum].GetComponent<Image>().sprite = Sp_Cabinet_Num[tarCt];
		Image_Cabinet[btnNum].GetComponent<Image>().SetNativeSize();
		
		return tarCt;
	}
	
	public void Btn_R05_Cabinet00_01()
	{
    fadeInModule(floor05Zoom01[0], 7);
}
public void Btn_R05_Cabinet00_00()
    {
        if (getBoolCheck("checkCabinet"))
        {
            fadeInModule(floor05Zoom01[0], 1);
        }
        else
        {
            fadeInModule(floor05Zoom00[0], 1);
        }
    }

	//台所皿GET
	public void Btn_Get_Dish_00()
	{
		if(!getBoolCheck("Item_Dish_00"))
		{
			Image_Get_Dish00.SetActive(false);
			Btn_Get_Dish.SetActive(false);
			getItem("Item_Dish_00");
			// Hint 10 is set by whichever of the dish and the soap is picked up second.
			if(getBoolCheck("Item_Soap_00"))
            {
                hintManager.setHintCt(10);
            }
		}
	}

	//石鹸GET
	public void Btn_Get_Soap_00()
	{
		if(!getBoolCheck("Item_Soap_00"))
		{
			Image_Get_Soap_00.SetActive(false);
			Btn_Get_Soap.SetActive(false);
			getItem("Item_Soap_00");
            if (getBoolCheck("Item_Dish_00"))
            {
                hintManager.setHintCt(10);
            }
        }
	}

	//ノブGET
	public void Btn_Get_Knob()
	{
		if(itemManager.getSelectItemName() == "Item_Soap_00")
		{
			delItem("Item_Soap_00");
			setBoolCheck("isSoap", true);
			Movie_Panel.SetActive(true);
            fadeInModule(Movie_Soap00, 22);
            hintManager.setHintCt(11);
        }
	}

	private void movie_Movie_Soap01()
	{
        fadeInModule(Movie_Soap01, 23);
	}

	private void getKnob()
	{
		Movie_Soap00.SetActive(false);
		Movie_Soap01 .SetActive(false);
		Movie_Panel.SetActive(false);
		getItem("Item_Knob_00");
		itemManager.visibleItemPanel("Item_Knob_00");
        visibleBtn();
	}

	//オーブンにノブ
	public void Btn_R05_Oven00_01()
	{
		// Fitting the knob shows Set_Knob_00; 0.6 s later the level-1 oven panel is replaced by
		// the dial panel floor05Zoom01[1].
		if(itemManager.getSelectItemName() == "Item_Knob_00")
		{
			delItem("Item_Knob_00");
			setBoolCheck("isOvenOn", true);
			Set_Knob_00.SetActive(true);
            SoundManager.Instance.PlaySwitchOn();
			Invoke("nextKnob", 0.6f);
		}
	}
	
	private void nextKnob()
	{
		fadeInModule(floor05Zoom01[1], 7);
	}

	//オーブンを触った時
	public void Btn_R05_Oven00_00()
	{
	// Oven view by stage: opened after isOkOven, dials after isOvenOn, otherwise the initial
	// panel.
	if(getBoolCheck("isOkOven"))
		{
			fadeInModule(floor05Zoom02[0], 1);
		}
		else if(getBoolCheck("isOvenOn"))
		{
			fadeInModule(floor05Zoom01[1], 1);
		}
		else
		{
			fadeInModule(floor05Zoom00[2], 1);
		}
	}

	public void Btn_R05_Knob(int btnNum)
	{
		// btnNum 0 turns the first knob image and any other value the second, but the counter is
		// indexed by btnNum itself, so only 0 and 1 are valid. Each press advances the counter
		// modulo 12 and turns the image another -30 degrees from its current angle.
		if(!getBoolCheck("isOkOven"))
		{
            SoundManager.Instance.PlayKnobAudio();

			GameObject tarKnob;
			if(btnNum == 0)
			{
				tarKnob = Image_Knob_00;
			}
			else
			{
				tarKnob = Image_Knob_01;
			}
			intKnobCt[btnNum] ++;
			if(intKnobCt[btnNum] > 11)
			{
				intKnobCt[btnNum] = 0;
			}
			
			float tarFloat = tarKnob.transform.eulerAngles.z;
			Vector3 newVect = new Vector3(0, 0, tarFloat-30);
			tarKnob.transform.eulerAngles = newVect;
			
			// On a match the flag is saved and every navigation button is hidden; the opened oven
			// panel follows 1.4 s later.
			if(checkArrayNum(intKnobCt, intKnobAnsCt))
			{
				setBoolCheck("isOkOven", true);
                SoundManager.Instance.PlayCoverOpenAudio();
				zoomDBtn.SetActive(false);
				inVisibleBtn();
				Invoke("Btn_R05_Oven00_02", 1.4f);
			}
		}
	}

	public void Btn_R05_Oven00_02()
	{
		fadeInModule(floor05Zoom02[0], 7);
	}

	//クッキーGET
	public void Btn_Get_Cookie_00()
	{
		if(!getBoolCheck("Item_Cookie_00"))
		{
			Image_Get_Cookie_00.SetActive(false);
			Btn_Get_Cookie.SetActive(false);
			getItem("Item_Cookie_00");
            hintManager.setHintCt(12);
		}
	}

	//クッキーを設置
	public void Btn_R01_Cookie00_01()
	{
		// Placing the cookie shows Set_Cookie_00; 1.2 s later floor01Zoom02[0] replaces the
		// level-2 panel with code 8.
		if(itemManager.getSelectItemName() == "Item_Cookie_00")
		{
			delItem("Item_Cookie_00");
			setBoolCheck("isSetCookie", true);
            SoundManager.Instance.PlaySwitchOn();
            Set_Cookie_00.SetActive(true);
			Invoke("goSetCookie", 1.2f);
		}
	}
	
	private void goSetCookie()
	{
		fadeInModule(floor01Zoom02[0], 8);
	}

	public void Btn_R01_Cookie00_00()
	{
		// The cookie panels open at level 2 (code 2), on top of an open level-1 panel.
		if(getBoolCheck("isOkCookie"))
		{
			fadeInModule(floor01Zoom03[1], 2);
		}
		else if(getBoolCheck("isSetCookie"))
		{
			fadeInModule(floor01Zoom02[0], 2);
		}
		else
		{
			fadeInModule(floor01Zoom01[1], 2);
		}
	}

	public void Btn_R05_Cookie(int btnNum)
	{
		// Each tile toggles its counter between 0 and 1 and turns another 90 degrees; the puzzle
		// is solved when the parities equal intCookieAnsCt, and the panel swap follows 0.8 s
		// later.
		if(!getBoolCheck("isOkCookie"))
		{
            SoundManager.Instance.PlayKnobAudio();

            GameObject tarCookie = Image_Cookie[btnNum];
			intCookieCt[btnNum] ++;
			if(intCookieCt[btnNum] > 1)
			{
				intCookieCt[btnNum] = 0;
			}
			
			float tarFloat = tarCookie.transform.eulerAngles.z;
			Vector3 newVect = new Vector3(0, 0, tarFloat-90);
			tarCookie.transform.eulerAngles = newVect;
			
			if(checkArrayNum(intCookieCt, intCookieAnsCt))
			{
				setBoolCheck("isOkCookie", true);
                SoundManager.Instance.PlayCoverOpenAudio();
				zoomDBtn.SetActive(false);
				inVisibleBtn();
				Invoke("Btn_R01_Cookie00_02", 0.8f);
			}
		}
	}

	private void Btn_R01_Cookie00_02()
	{
		fadeInModule(floor01Zoom03[1], 8);
	}

	//オレンジ０１GET
	public void Btn_Get_Orange01_00()
	{
		if(!getBoolCheck("Item_Orange01_00"))
		{
			Image_Get_Orange01_00.SetActive(false);
			Btn_Get_Orange01.SetActive(false);
			getItem("Item_Orange01_00");
            hintManager.setHintCt(13);
        }
	}

	//ベットルームのドア
	public void Btn_R03_BedroomDoor00_01()
	{
		// Same door flow as the bathroom, using codes 27 and 28 and ending in Open_Bedroom.
		if(itemManager.getSelectItemName() == "Item_BedroomKey_00")
		{
			delItem("Item_BedroomKey_00");
			setBoolCheck("isBedroom", true);
			Movie_Panel.SetActive(true);
			fadeInModule(Movie_Bedroom00, 27);
		}
		else
		{
            SoundManager.Instance.PlayDoNotOpenAudio();
		}
    }
	
	private void movie_Movie_Bedroom01()
	{
        SoundManager.Instance.PlayKeyOpen2();
        fadeInModule(Movie_Bedroom01, 28);
	}
	
	private void Open_Bedroom()
	{
		Movie_Bedroom00.SetActive(false);
		Movie_Bedroom01 .SetActive(false);
		Movie_Panel.SetActive(false);
		fadeInModule(floor03Zoom01[0] ,7);
        visibleBtn();
    }

	public void Btn_R03_BedroomDoor00_00()
	{
		if(getBoolCheck("isBedroom"))
		{
			fadeInModule(floor03Zoom01[0], 1);
		}
		else
		{
			fadeInModule(floor03Zoom00[0], 1);
		}
	}

	//ペイント
	public void Btn_R06_Painting00_01()
	{
		fadeInModule(floor06Zoom01[1], 2);
	}

	public void Btn_R06_Painting00_00()
	{
		// Opening the unsolved painting panel resets the sequence to its start, so each visit
		// begins a fresh attempt.
		if(getBoolCheck("checkPaint"))
		{
			fadeInModule(floor06Zoom01[1], 1);
		}
		else
		{
			fadeInModule(floor06Zoom00[1], 1);
			if(!getBoolCheck("checkPaint"))
			{
				btnRLCount = 0;
				isRLPatarn = true;
			}
		}
	}

	public void Btn_R06_Painting(int btnNum)
	{
		// Passes each press to checkRLPatarn; only a full correct run of six presses sets
		// checkPaint.
		if(!getBoolCheck("checkPaint"))
		{
			SoundManager.Instance.PlayPushButtonAudio();
			if(checkRLPatarn (btnNum))
			{
				inVisibleBtn();
				setBoolCheck("checkPaint", true);
				Invoke("delayPaint", 0.2f);
			}
		}
	}

	private void delayPaint()
	{
        SoundManager.Instance.PlayCoverOpenAudio();
        Invoke("nextPaint00", 1f);
	}

	private bool checkRLPatarn(int intPatarn)
	{
		// Pulses the pressed button and tests it against btnRLPatarn[btnRLCount]. A mismatch
		// clears isRLPatarn, but counting goes on. After the sixth press the count wraps to 0 and
		// isRLPatarn is set again. Example: 1,2,3,0,2,3 returns true on the sixth press, while
		// 1,0,... returns false until six presses are done and a new round starts.
		Btn_Paint[intPatarn].GetComponent<RectTransform>().DOScale(new Vector3(1.3f, 1.3f, 0), .1f).OnComplete(() => {
			reScale(Btn_Paint[intPatarn]);
		});
		if(btnRLPatarn[btnRLCount] != intPatarn)
		{
			isRLPatarn = false;
		}
		if(btnRLCount == btnRLPatarn.Length-1 && isRLPatarn)
		{
			return true;
		}
		else
		{
			btnRLCount++;
			if(btnRLCount > btnRLPatarn.Length-1)
			{
				btnRLCount = 0;
				isRLPatarn = true;
			}
			return false;
		}

	}

	private void reScale(GameObject tarObj)
	{
		// Returns the pressed painting button to scale 1 after the 1.3 pulse.
		tarObj.GetComponent<RectTransform>().DOScale(new Vector3(1f, 1f, 0), .1f);
	}

	private void nextPaint00()
	{
		fadeInModule(floor06Zoom01[1], 7);
	}

	//オレンジ０２GET
	public void Btn_Get_Orange02_00()
	{
		if(!getBoolCheck("Item_Orange02_00"))
		{
			Image_Get_Orange02_00.SetActive(false);
			Btn_Get_Orange02.SetActive(false);
			getItem("Item_Orange02_00");
			// Hint 15 is set by whichever of the third orange and the bellows is picked up second.
			if(getBoolCheck("Item_Bellows_00"))
            {
                hintManager.setHintCt(15);
            }

           }
	}

	//ベローズGET
	public void Btn_Get_Bellows()
	{
		if(!getBoolCheck("Item_Bellows_00"))
		{
			Image_Get_Bellows_00.SetActive(false);
			Btn_Get_Bellows_00.SetActive(false);
			getItem("Item_Bellows_00");
            if (getBoolCheck("Item_Orange02_00"))
            {
                hintManager.setHintCt(15);
            }
        }

	}

	//風車を触った時
	public void Btn_R02_Windmill00_00()
	{
		// Windmill view by furthest stage: digits solved, bellows used, wing fitted, otherwise the
		// bare windmill.
		if(getBoolCheck("checkWindNum"))
		{
			fadeInModule(floor02Zoom03[0], 1);
		}
		else if(getBoolCheck("isSetBellows"))
		{
			fadeInModule(floor02Zoom02[1], 1);
		}
		else if(getBoolCheck("isSetWing"))
		{
			fadeInModule(floor02Zoom01[2], 1);
		}
		else
		{
			fadeInModule(floor02Zoom00[3], 1);
		}
	}

	//風車に羽をセット
	public void Btn_R02_Windmill00_01()
	{
		if(itemManager.getSelectItemName() == "Item_Wing_00")
		{
			delItem("Item_Wing_00");
			setBoolCheck("isSetWing", true);
            SoundManager.Instance.PlaySwitchOn();
            fadeInModule(floor02Zoom01[2], 7);
		}
	}
	
	//風車にベローズセット
	public void Btn_R02_Windmill00_02()
	{
		if(itemManager.getSelectItemName() == "Item_Bellows_00")
		{
			// The bellows is not consumed here; it stays in the inventory for
			// Btn_R01_Fireplace_03, which does remove it.
			setBoolCheck("isSetBellows", true);
			Movie_Panel.SetActive(true);
			fadeInModule(Movie_Windmill00, 32);
            hintManager.setHintCt(17);
        }
	}

	private void movie_Movie_Windmill01()
	{
        SoundManager.Instance.PlayWind();
        fadeInModule(Movie_Windmill01, 33);
	}

	private void nextWindmill()
	{
		Movie_Windmill00.SetActive(false);
		Movie_Windmill01 .SetActive(false);
		Movie_Panel.SetActive(false);
		fadeInModule(floor02Zoom02[1] ,7);
        visibleBtn();
    }

	public void Btn_WindNum(int btnNum)
	{
		// Four digits each cycling 0 to 9; on a match the cover sound plays 0.2 s later and the
		// opened panel 1.4 s after that.
		if(!getBoolCheck("checkWindNum"))
		{
            SoundManager.Instance.PlayPushButtonAudio();
			intWindNumCt[btnNum] = countwindNum (btnNum, (intWindNumCt[btnNum]));
			if (checkArrayNum(intWindNumCt, intWindNumAnsCt))
			{
				setBoolCheck("checkWindNum", true);
                    inVisibleBtn();
				Invoke("delayWind", 0.2f);
			}
		}

	}
	
	private int countwindNum(int btnNum, int tarCt)
	{
		tarCt ++;
		if(tarCt > 9)
		{
			tarCt = 0;
		}
		
		Image_WindNum[btnNum].GetComponent<Image>().sprite = Sp_WindNum_Num[tarCt];
		Image_WindNum[btnNum].GetComponent<Image>().SetNativeSize();
		
		return tarCt;
	}

	private void delayWind()
	{
        SoundManager.Instance.PlayCoverOpenAudio();
        Invoke("Btn_R02_Windmill00_03", 1.4f);
	}
	
	public void Btn_R02_Windmill00_03()
	{
		fadeInModule(floor02Zoom03[0], 7);
	}

	//マッチGET
	public void Btn_Get_Match_00()
	{
		if(!getBoolCheck("Item_Match_00"))
		{
			Image_Btn_Get_Match_00.SetActive(false);
			Btn_Get_Match.SetActive(false);
			getItem("Item_Match_00");
            hintManager.setHintCt(18);
        }
	}

	public void Btn_R01_Fireplace_02()
	{
		// The match is consumed and the flag saved; 0.2 s later floor01Zoom03[0] replaces the
		// level-2 fireplace panel with code 8.
		if(itemManager.getSelectItemName() == "Item_Match_00")
		{
			delItem("Item_Match_00");
			setBoolCheck("isSetMatch", true);
            SoundManager.Instance.PlayMatch();
            Invoke("delayFireplace", 0.2f);
        }
	}

	private void delayFireplace()
	{
		fadeInModule(floor01Zoom03[0], 8);
	}

	//暖炉を触ったとき
	public void Btn_R01_Fireplace_00()
	{
		// Fireplace view at level 2 by furthest stage: bellows used, match lit, poker used,
		// otherwise the first panel.
		if(getBoolCheck("isSetFireBellows"))
		{
			fadeInModule(floor01Zoom04[0], 2);
		}
		else if(getBoolCheck("isSetMatch"))
		{
			fadeInModule(floor01Zoom03[0], 2);
		}
		else if(getBoolCheck("isPoker"))
		{
			fadeInModule(floor01Zoom02[1], 2);
		}
		else
		{
			fadeInModule(floor01Zoom01[2], 2);
		}
	}

	//暖炉にベローズGET
	public void Btn_R01_Fireplace_03()
	{
		if(itemManager.getSelectItemName() == "Item_Bellows_00")
		{
			delItem("Item_Bellows_00");
			setBoolCheck("isSetFireBellows", true);
			Movie_Panel.SetActive(true);
			fadeInModule(Movie_Fireplace00, 34);
		}
	}

	private void movie_Movie_Fireplace01()
	{
        SoundManager.Instance.PlayWind();
        fadeInModule(Movie_Fireplace01, 35);
	}

	private void nextFirePlace()
	{
		Movie_Fireplace00.SetActive(false);
		Movie_Fireplace01 .SetActive(false);
		Movie_Panel.SetActive(false);
		// Swaps the room and TV sprites for the later scene; saveLoad repeats this from
		// isSetFireBellows on restart.
		roomObjects[1].GetComponent<Image>().sprite = sp_Room01_01;
		floor01Zoom00[2].GetComponent<Image>().sprite = sp_Room01_TV01;
		fadeInModule(floor01Zoom04[0] ,8);
        SoundManager.Instance.PlayPutCupAudio();
        visibleBtn();
    }

	//お玉GET
	public void Btn_Get_Ladle_00()
	{
		if(!getBoolCheck("Item_Ladle_00"))
		{
			Image_Btn_Get_Ladle_00.SetActive(false);
			Btn_Get_Ladle.SetActive(false);
			getItem("Item_Ladle_00");
            hintManager.setHintCt(19);
        }
	}

	public void Btn_R05_Pot00_00()
	{
		// Pot view by stage: dish used, ladle set, otherwise the initial panel.
		if(getBoolCheck("isSetDish"))
		{
			fadeInModule(floor05Zoom03[0], 1);
		}
		else if(getBoolCheck("isSetLadle"))
		{
			fadeInModule(floor05Zoom02[1], 1);
		}
		else
		{
			fadeInModule(floor05Zoom00[3], 1);
		}
	}

	public void Btn_R05_Pot00_01()
	{
		fadeInModule(floor05Zoom01[2], 2);
	}
	
	private void nextPot()
	{
		fadeInModule(floor05Zoom02[1], 38);
	}

	public void Btn_R05_Pot00_02()
	{
		// Setting the ladle shows Set_Ladle_00 and uses code 38, which closes both open levels and
		// leaves floor05Zoom02[1] as the only level-1 panel.
		if(itemManager.getSelectItemName() == "Item_Ladle_00")
		{
			delItem("Item_Ladle_00");
			setBoolCheck("isSetLadle", true);
			Set_Ladle_00.SetActive(true);
			fadeInModule(floor05Zoom02[1], 38);
		}
	}

	public void Btn_R05_Pot00_03()
	{
		if(itemManager.getSelectItemName() == "Item_Dish_00")
		{
			delItem("Item_Dish_00");
			setBoolCheck("isSetDish", true);
			Movie_Panel.SetActive(true);
			fadeInModule(Movie_Pot00, 36);
		}
	}

	private void movie_Movie_Pot01()
	{
		fadeInModule(Movie_Pot01, 37);
	}

	private void goPot()
	{
		// Final pot step: opens floor05Zoom03[0] and grants Item_Dish_01 in the same call. The
		// fade runs as a tween, so the item panel appears while the fade is still in progress.
		Movie_Pot00.SetActive(false);
		Movie_Pot01 .SetActive(false);
		Movie_Panel.SetActive(false);
		fadeInModule(floor05Zoom03[0] ,7);
		getItem("Item_Dish_01");
		itemManager.visibleItemPanel("Item_Dish_01");
        hintManager.setHintCt(20);
        visibleBtn();
    }

	public void Btn_R02_Table00_00()
	{
		if(getBoolCheck("checkTableNum"))
		{
			fadeInModule(floor02Zoom02[0], 1);
		}
		else if(getBoolCheck("isSetDish01"))
		{
			fadeInModule(floor02Zoom01[1], 1);
		}
		else
		{
			fadeInModule(floor02Zoom00[2], 1);
		}
	}

	public void Btn_R02_Table00_01()
	{
		// Placing the dish shows Set_Dish_01 and swaps the table panel 1.2 s later; the hint
		// advances immediately.
		if(itemManager.getSelectItemName() == "Item_Dish_01")
		{
			delItem("Item_Dish_01");
			setBoolCheck("isSetDish01", true);
            SoundManager.Instance.PlayPutCupAudio();
            Set_Dish_01.SetActive(true);
			Invoke("nextTable", 1.2f);
            hintManager.setHintCt(21);
		}
	}

	private void nextTable()
	{
        SoundManager.Instance.PlayputPot();
        fadeInModule(floor02Zoom01[1] ,7);
	}
	
	public void Btn_TableNum(int btnNum)
	{
		// Five digits each cycling 0 to 9; on a match the opened table panel follows 1.4 s later.
		if(!getBoolCheck("checkTableNum"))
		{
            SoundManager.Instance.PlayPushButtonAudio();
			intTableNumCt[btnNum] = countTableNum (btnNum, (intTableNumCt[btnNum]));
			if (checkArrayNum(intTableNumCt, intTableNumAnsCt))
			{
				setBoolCheck("checkTableNum", true);
				inVisibleBtn();
				Invoke("Btn_R02_Table00_02", 1.4f);
			}
		}

	}
	
	private int countTableNum(int btnNum, int tarCt)
	{
		tarCt ++;
		if(tarCt > 9)
		{
			tarCt = 0;
		}
		
		Image_TableNum[btnNum].GetComponent<Image>().sprite = Sp_TableNum_Num[tarCt];
		Image_TableNum[btnNum].GetComponent<Image>().SetNativeSize();
		
		return tarCt;
	}
	
	public void Btn_R02_Table00_02()
	{
        SoundManager.Instance.PlayCoverOpenAudio();
		fadeInModule(floor02Zoom02[0] ,7);
	}

	//最終キーGET
	public void Btn_Get_LastKey_00()
	{
		if(!getBoolCheck("Item_LastKey_00"))
		{
			Image_Btn_Get_LastKey_00.SetActive(false);
			Btn_Get_LastKey.SetActive(false);
			getItem("Item_LastKey_00");
            hintManager.setHintCt(22);
        }
	}

	public void Btn_R00_Door00_01()
	{
		// The last key is not removed from the inventory. It starts the door scene (codes 39 and
		// 40). nextDoor then fades in floor00Zoom01[1] with code 41, and 1.4 s later Btn_R00_End
		// runs.
		if(itemManager.getSelectItemName() == "Item_LastKey_00")
		{
			setBoolCheck("isSetLastKey", true);
			Movie_Panel.SetActive(true);
			fadeInModule(Movie_Door00, 39);
		}
		else
		{
            SoundManager.Instance.PlayDoNotOpenAudio();
		}
    }

	private void movieMovie_Door01()
	{
        SoundManager.Instance.PlayKeyOpen();
        fadeInModule(Movie_Door01, 40);
	}

	private void nextDoor()
	{
		Movie_Panel.SetActive(false);
        Movie_Door00.SetActive(false);
        Movie_Door01.SetActive(false);
        SoundManager.Instance.PlayOpenDoorAudio();
        fadeInModule(floor00Zoom01[1] ,41);
	}

	public void Btn_R00_End()
	{
		// Loads the scene named CreditScene through FadeManager with 1.2 as the second argument
		// and stores HappyEnd as 1.
		FadeManager.Instance.LoadScene("CreditScene",1.2f);
        PlayerPrefs.SetInt("HappyEnd", 1);
    }
}
