/*
 * Runs a spin-to-win screen: each spin spends a stored ball, shows three reel sprites for a few
 * seconds, draws a coin multiplier or a power-up, then opens a claim popup that credits the coins.
 * Awake and Start set the idle reel state, the coin-table threshold and the ball count from
 * PlayerPrefs. OnGUI draws every button and popup and starts spins; TextureChange, invoked once a
 * second, resolves each spin, and WaitForTime then opens the popup. These steps pass state through
 * instance fields such as isSpinning, isSpinAgain, totlaRunsGains, rewardValue and PowerUp. Each
 * spin writes a cooldown end stamp and schedules a local notification; with no balls left the
 * screen locks behind a countdown until OnGUI grants one ball.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using RGPlugins;
using RGPlugins.PushNotification;
using Random = UnityEngine.Random;

public class GachaManager : MonoBehaviour
{
    /// <summary>
    /// Result texture drawn by EndPopUp; null makes EndPopUp choose it again for the current
    /// gachaOutput.
    /// </summary>
    public Texture currentTexture;
    /// <summary>
    /// Icon of the power-up won, set by ShowImage and drawn in the popup's power-up branch.
    /// </summary>
    public Texture Power;
    public Texture backBG;
    public GUIStyle SpinBtn;
    public GUIStyle BTN_BACK;
    public GUIStyle myFont;
    /// <summary>
    /// Built lazily the first time EndPopUp runs.
    /// </summary>
    private GUIStyle OkBtnStyle;
    /// <summary>
    /// isSpinAgain is set by WaitForTime when a result is ready and keeps the end popup open until
    /// it is claimed; isSpinning blocks a new spin from the button press until WaitForTime resumes.
    /// </summary>
    public bool isSpinAgain, isSpinning;
    private bool spinAgain;
    private int totalCoins;
    /// <summary>
    /// Multiplier drawn by the last spin; the coin prize is this times rewardValue.
    /// </summary>
    private int totlaRunsGains;
    /// <summary>
    /// Counted up by TextureChange once a second; the result is drawn when it reaches 5.
    /// </summary>
    public static float spinningTime = 0;
    /// <summary>
    /// Spins left, mirrored under the "totalBalls" PlayerPrefs key.
    /// </summary>
    public static int totalBalls = 0;
    private static GachaManager _instance;
    public bool userUnlockThis;

    /// <summary>
    /// Threshold on a 1 to 99 roll: rolls at or below it use the coin table, rolls above it use the
    /// power-up table.
    /// </summary>
    public int CoinsProb = 0;

    private RaycastHit hit;
    private Ray ray;

    public static bool ifUserPlayed;
    /// <summary>
    /// Coins paid per multiplier unit; getReward sets it from the ball count and leaves it as it
    /// was for counts it does not list.
    /// </summary>
    private int rewardValue;

    public Camera mainCam;
    public GameObject FreeSpinClick;
    public Sprite Active, Normal;
    public int XPOS, YPOS, WDTH, HGTH;
    public GameObject Fire_Work;
    public GameObject BGSound;
    
    /// <summary>
    /// Spins started since this object was created; while below 1 the rolls use the narrower 20 to
    /// 79 range.
    /// </summary>
    private int getStartGachaSpin; 
    /// <summary>
    /// True while the end popup is drawn; it hides the spin and back buttons.
    /// </summary>
    private bool isPopUpEnable;
    private bool isGameEnd;
    /// <summary>
    /// Shows the return-to-menu dialog while true; Escape toggles it.
    /// </summary>
    public bool isBack;

    public Vector2 NoOfBallPos;
    [Header("*******HitButton*****")]
    public Vector2 HitPos = new Vector2(400f, 428f), HitSize = new Vector2(204f, 83f);

    /// <summary>
    /// Keeps one Escape press from toggling isBack more than once.
    /// </summary>
    public bool Once;
    public tk2dTextMesh Timer;
    public GameObject LockGacha, FreeSpin;
    /// <summary>
    /// While true the spin is locked and the countdown and free-spin button are shown.
    /// </summary>
    public bool GachaLock;
    public float Sec, Min, Hours;
    public string TotalTimeRemaining;
    /// <summary>
    /// Seconds left until the cooldown end; at or below zero OnGUI unlocks the spin.
    /// </summary>
    public float DifferenceInTime;
    public bool OnceShowFx;
    public GameObject Effects;
    public Transform Pos;
    public Vector2 UWon_Pos, UWon_Size, BG_Pos, Image_Pos, Image_Size, BG_Size;
    public string UWon;
    /// <summary>
    /// Prize holds the coin amount or "FREE POWER UP"; Prize_Power holds the power-up name.
    /// </summary>
    public string Prize, Prize_Power;
    public int UWonSize, PrizeSize, PrizePowerSize;
    public Vector2 Prize_Pos, Prize_Size, Prize_Power_Pos, Prize_Power_Size;
    /// <summary>
    /// Whether the last result was a power-up; EndPopUp picks its layout from it.
    /// </summary>
    public bool PowerUp;
    /// <summary>
    /// Label of the last coin-table result; EndPopUp compares it with "Wicket" to pick the result
    /// texture.
    /// </summary>
    public string gachaOutput = string.Empty;
    /// <summary>
    /// Multipliers indexed 0 to 6 by TextureChange, so the list needs at least seven entries.
    /// </summary>
    public List<int> Coins = new List<int>();

   
    /// <summary>
    /// One message is picked at random for each spin's notification, so the array must not be
    /// empty.
    /// </summary>
    public string[] GachaNotificationMessage;
    public string GachaMessage;
    /// <summary>
    /// Time the cooldown ends, saved under "unbiasedTimerGacha" and compared against UnbiasedTime
    /// rather than the device clock.
    /// </summary>
    public System.DateTime GACHAUnbiasedTimerEndTimeStamp;
    /// <summary>
    /// Cooldown length in seconds, counted from each spin.
    /// </summary>
    public int WaitingTime;
    public bool InGacha;
    public static bool RequestedVideo;
    public bool VideoWatched;
    /// <summary>
    /// Index returned by GachaPowerUps.ChoosePowerUps; -1 makes the spin pay 1 to 4 coins units
    /// instead of a power-up.
    /// </summary>
    public int MyPowerOrCoins;


    //************************ Functions ****************************//
    private void OnEnable()
    {
        // Hides the loading objects whenever this component is enabled.
        GUIManager.SharedInstance.ActiveLoadingObjects(false);
    }

    private void OnDisable()
    {
    }
    /// <summary>
    /// The three push handlers only log the developer data they receive.
    /// </summary>
    private void onPushDataReceived_Reward(PushNotificationData data)
    {
        Debug.Log("Reward: " + data.DataForDeveloper);
    }

    private void onPushDataReceived_Remote(PushNotificationData data)
    {
        Debug.Log("Remote data: " + data.DataForDeveloper);
    }

    private void onPushDataReceived_Local(PushNotificationData data)
    {
        Debug.Log("Local data: " + data.DataForDeveloper);
    }

    /// <summary>
    /// Finds the scene's GachaManager on first use and caches it; it returns null when none exists,
    /// and a destroyed instance compares equal to null, so it is looked up again.
    /// </summary>
    public static GachaManager SharedInstance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(GachaManager)) as GachaManager;
            }
            return _instance;
        }
    }

    void Awake()
    {
        // Sizes the background for the screen, then sets the idle look: result faces shown and
        // spinning reel sprites hidden.
        setScreenResolution(Screen.width);
        backBG = Resources.Load("TEXTURES/TEX_BLACK") as Texture2D;
        currentTexture = null;
       
        isSpinAgain = false;

        GameObject.Find("left_Eye").GetComponent<Renderer>().enabled = true;
        GameObject.Find("middle_Eye").GetComponent<Renderer>().enabled = true;
        GameObject.Find("right_Eye").GetComponent<Renderer>().enabled = true;

        GameObject.Find("SPRITE_REEL_L").GetComponent<Renderer>().enabled = false;
        GameObject.Find("SPRITE_REEL_M").GetComponent<Renderer>().enabled = false;
        GameObject.Find("SPRITE_REEL_R").GetComponent<Renderer>().enabled = false;

        // The remote "SpinCoinsPercent" value overrides the default of 90; a null or empty value
        // keeps 90, and text that is not a whole number makes int.Parse throw.
        if (PluginsManager.GetVariableValue("SpinCoinsPercent") != string.Empty && PluginsManager.GetVariableValue("SpinCoinsPercent") != null)
        {
            CoinsProb = int.Parse(PluginsManager.GetVariableValue("SpinCoinsPercent"));
        }
        else
        {
            CoinsProb = 90;
        }
    }
    /// <summary>
    /// Only these exact screen widths rescale TEX_BG; any other width keeps the scale it already
    /// has.
    /// </summary>
    void setScreenResolution(int width)
    {

        switch (width)
        {
            case 800:
                {
                    GameObject.Find("TEX_BG").transform.localScale = new Vector3(12.15f, 1.0f, 9.051362f);
                } break;
            case 888:
                {
                    GameObject.Find("TEX_BG").transform.localScale = new Vector3(13.0f, 1.0f, 9.051362f);
                } break;
            case 960:
                {
                    GameObject.Find("TEX_BG").transform.localScale = new Vector3(14.5f, 1.0f, 9.051362f);
                } break;
            case 1024:
                {
                    GameObject.Find("TEX_BG").transform.localScale = new Vector3(13.36f, 1.0f, 9.051362f);
                } break;
            case 1280:
                {
                    GameObject.Find("TEX_BG").transform.localScale = new Vector3(15.0f, 1.0f, 9.051362f);
                } break;
            case 1920:
                {
                    GameObject.Find("TEX_BG").transform.localScale = new Vector3(18.0f, 1.0f, 9.051362f);
                } break;
        }
    }
    /// <summary>
    /// Maps a ball count to the coins paid per unit, e.g. 28 balls gives 150 and 50 gives 200;
    /// other counts such as 3 leave rewardValue unchanged, so a fresh object keeps 0. It is called
    /// only when balls are loaded or granted, not after each spin, so loading with 5 balls pays 100
    /// per unit for all five spins.
    /// </summary>
    void getReward(int currentBallCount)
    {
        switch (currentBallCount)
        {
            case 1:
                rewardValue = 100;
                break;
            case 5:
                rewardValue = 100;
                break;
            case 12:
                rewardValue = 100;
                break;
            case 20:
                rewardValue = 100;
                break;
            case 28:
                rewardValue = 150;
                break;
            case 36:
                rewardValue = 150;
                break;
            case 50:
                rewardValue = 200;
                break;
        }
    }

    // Use this for initialization
    void Start()
    {
        GUIManager.SharedInstance.ActiveLoadingObjects(false);
        spinAgain = false;
        GameManager.SharedInstance.isLoading = false;
        getStartGachaSpin = 0;
        // A missing key reads as 0 balls.
        totalBalls = PlayerPrefs.GetInt("totalBalls");
        getReward(totalBalls);

        // The cooldown is read only after the first visit; the first visit just records the flag
        // and leaves GachaLock at its current value.
        if (PlayerPrefs.GetInt("FirstTimeGacha") == 1)
        {
            Debug.LogError("#### Gacha Manager Start");
            // Reads the saved cooldown end under "unbiasedTimerGacha", passing now plus
            // WaitingTime as the second argument.
            GACHAUnbiasedTimerEndTimeStamp = GameManager.SharedInstance.ReadTimestamp("unbiasedTimerGacha", UnbiasedTime.Instance.Now().AddSeconds(WaitingTime));

            TimeSpan ts = GACHAUnbiasedTimerEndTimeStamp - UnbiasedTime.Instance.Now();

            // Out of balls the spin stays locked; OnGUI grants the free ball once the cooldown
            // from the last spin has run out.
            DifferenceInTime = (float)ts.TotalSeconds;

            // The lock depends only on the ball count; the countdown itself is checked in OnGUI.
            if (totalBalls == 0)
            {
                GachaLock = true;
            }
            else
            {
                GachaLock = false;
            }
        }
        else
        {
            PlayerPrefs.SetInt("FirstTimeGacha", 1);
        }
    }

    void Update()
    {
        // While the pause menu is open, no input is handled and the time scale is left alone.
        if (PopUpManager.PopUpList.Contains(PopUpBase.ePOPUPTYPE.PAUSE_MENU))
            return;


        // Casts from the mouse position to find which collider, if any, is under the pointer.
        ray = mainCam.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(ray, out hit))
        {
            // Pressing the free-spin button shows its Active sprite; releasing over it requests
            // the free spin.
            if (Input.GetMouseButtonDown(0))
            {
                if (hit.transform.name == "FreeSpin_Normal")
                {
                    FreeSpin.GetComponent<SpriteRenderer>().sprite = Active;
                }
            }
            if (Input.GetMouseButtonUp(0))
            {
                if (hit.transform.name == "FreeSpin_Normal")
                {
                    // Marks the request for other code through PlayerPrefs "FromGacha",
                    // GameManager.addCounter and RequestedVideo, and sends an analytics event.
                    PlayerPrefs.SetInt("FromGacha", 1);
                    RGAnalyticsManager.SendEvent("minigames", "FreeSpin");
                    GameManager.SharedInstance.addCounter = 1;
                    RequestedVideo = true;
                    FreeSpin.GetComponent<SpriteRenderer>().sprite = Normal;
                }
            }
        }
        // A release anywhere while locked puts the sprite back, which covers a press that is
        // dragged off the button before release.
        if (Input.GetMouseButtonUp(0))
        {
            if (GachaLock)
            {
                FreeSpin.GetComponent<SpriteRenderer>().sprite = Normal;
            }
        }

        // Puts the time scale back to normal every frame the pause menu is closed.
        if (Time.timeScale != 1)
            Time.timeScale = 1.0f;
    }

    void OnGUI()
    {
        if (GachaLock)
        {
            // Recomputed on every OnGUI call so the countdown stays current; e.g. 3725 seconds
            // left gives Hours 1, Min 2, Sec 5 and the text 1:02:05.
            TimeSpan ts = GACHAUnbiasedTimerEndTimeStamp - UnbiasedTime.Instance.Now();
            DifferenceInTime = (float)ts.TotalSeconds;
            Hours = ts.Hours;
            Min = ts.Minutes;
            Sec = ts.Seconds;
            TotalTimeRemaining = string.Format
               ("{0:0}:{1:00}:{2:00}",
               Hours, Min, Sec);

            Timer.text = TotalTimeRemaining;
            LockGacha.SetActive(true);
            FreeSpin.SetActive(true);

            // Once the cooldown passes, the ball count is set to exactly 1 (not added to),
            // rewardValue becomes 100 through getReward, and the spin unlocks.
            if (DifferenceInTime <= 0)
            {
                PlayerPrefs.SetInt("totalBalls", 1);
                totalBalls = PlayerPrefs.GetInt("totalBalls");
                getReward(totalBalls);
                GachaLock = false;
            }
        }
        else
        {
            LockGacha.SetActive(false);
            FreeSpin.SetActive(false);
        }
        // OnGUI runs several times per frame while GetKeyDown stays true for the whole frame; Once
        // limits the toggle to the first call until the key is released.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            Once = false;
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (!Once)
            {
                Once = true;
                isBack = !isBack;
            }
            // Both branches clear the back-key flags; only closing the dialog plays the click
            // sound.
            if (!isBack)
            {
                gui.isBackKeyPressed = false;
                GameManager.SharedInstance.isbackkey = false;
                MySound.playSound(SOUND_CLIP.BUTTON_CLICK, MySound.SharedInstance.transform, false);
            }
            else
            {
                gui.isBackKeyPressed = false;
                GameManager.SharedInstance.isbackkey = false;
            }

        }
        gui.setGUIScale();

        // With no balls the spin button and ball label are drawn disabled.
        GUI.enabled = totalBalls > 0 ? true : false;
        if (!GachaLock)
        {
            // The button is drawn only when no popup is open; isBack is checked after the press,
            // so the button stays visible behind the back dialog but does nothing.
            if (!isPopUpEnable && gui.Button(HitPos.x, HitPos.y, HitSize.x, HitSize.y, IMAGE_TYPE.BTN_SPIN_TO_WIN_HIT_NORMAL, IMAGE_TYPE.BTN_SPIN_TO_WIN_HIT_ACTIVE, false) && !isBack)
            {
                gui.isBackKeyPressed = false;
                GameManager.SharedInstance.isbackkey = false;
                if (!isSpinning)
                {
                    if (!spinAgain)
                    {
                        spinAgain = true;
                    }

                    // Swaps the result faces for the reel sprites while the spin runs;
                    // TextureChange swaps them back.
                    GameObject.Find("left_Eye").GetComponent<Renderer>().enabled = false;
                    GameObject.Find("middle_Eye").GetComponent<Renderer>().enabled = false;
                    GameObject.Find("right_Eye").GetComponent<Renderer>().enabled = false;

                    GameObject.Find("SPRITE_REEL_L").GetComponent<Renderer>().enabled = true;
                    GameObject.Find("SPRITE_REEL_M").GetComponent<Renderer>().enabled = true;
                    GameObject.Find("SPRITE_REEL_R").GetComponent<Renderer>().enabled = true;
                    isSpinning = true;
                    // The ball is spent and saved as soon as the spin starts, so leaving mid-spin
                    // still costs it.
                    totalBalls--;
                    PlayerPrefs.SetInt("totalBalls", totalBalls);
                    spinningTime = 0;
                    getStartGachaSpin++;
                    isGameEnd = true;
                    ifUserPlayed = true;
                    // The first call runs at once and then every second, so spinningTime reaches 5
                    // on the fifth call, about four seconds in.
                    InvokeRepeating("TextureChange", 0.0f, 1.0f);

                    // *********** Schedule Notification  *************//
                    GACHAUnbiasedTimerEndTimeStamp = UnbiasedTime.Instance.Now().AddSeconds(WaitingTime);
                    // The cooldown restarts from every spin, so the lock that follows the last
                    // ball ends WaitingTime seconds after that last spin.
                    GameManager.SharedInstance.WriteTimestamp("unbiasedTimerGacha", GACHAUnbiasedTimerEndTimeStamp);
                    // Random.Range with integers excludes the upper bound, so any index of the
                    // array can be picked.
                    GachaMessage = GachaNotificationMessage[Random.Range(0, GachaNotificationMessage.Length)];
                    // Uses the fixed id 1001 and passes WaitingTime multiplied by 1000 as the
                    // delay.
                    RGPlugins.PushNotification.RGPushNotification.ScheduleLocalNotification(new PushNotificationData
                    {
                        message = GachaMessage,
                        imageUrl = "ic_launcher",
                        pnid = 1001
                    }, WaitingTime * 1000);


                }
            }
            // The ball count is shown only while the spin is unlocked.
            gui.Label(NoOfBallPos.x, NoOfBallPos.y, 100, 100, (string.Empty + totalBalls.ToString("0")), 32, Color.white);
        }


        // Re-enables GUI so the back button and popups are never drawn disabled.
        GUI.enabled = true;

        if (!isPopUpEnable)
        {
            // && binds tighter than ||, so a pending back key opens the dialog even when isBack is
            // already true.
            if (gui.Button(19, 572, 96, 68, IMAGE_TYPE.BTN_BACK_ARROW_NORMAL, IMAGE_TYPE.BTN_BACK_ARROW_ACTIVE, false) && !isBack || gui.isBackKeyPressed)
            {
                gui.isBackKeyPressed = false;
                GameManager.SharedInstance.isbackkey = false;
                isBack = true;
                MySound.playSound(SOUND_CLIP.BUTTON_CLICK, MySound.SharedInstance.transform, false);
            }
        }

        // isSpinAgain opens the popup after each spin; the second branch covers the case with no
        // balls left once a spin has ended.
        if (isSpinAgain)
        {
            EndPopUp();
        }
        else if (!isSpinning && totalBalls == 0 && isGameEnd)
        {
            // The effect is instantiated only while OnceShowFx is still false.
            if (!OnceShowFx)
            {
                Instantiate(Effects, Pos.position, Pos.rotation);
                OnceShowFx = true;
            }
            EndPopUp();
        }

        if (isBack)
        {
            BackPopUp();
        }
    }





    void EndPopUp()
    {
        // Setting isPopUpEnable stops OnGUI drawing the spin and back buttons while the popup is
        // open.
        isPopUpEnable = true;
        // Draws two full-screen layers behind the popup.
        if (backBG != null)
            GUI.DrawTexture(new Rect(0, 0, 960, 640), backBG);
        
        gui.DrawTexture(0, 0, 960, 640, (Texture2D)Resources.Load("TEXTURES/BG-Black"));
        // Builds the style once and clears currentTexture so the result texture is chosen fresh.
        if (OkBtnStyle == null)
        {
            OkBtnStyle = new GUIStyle();
            OkBtnStyle.active.background = (Texture2D)Resources.Load("TEXTURES/NEW_BTN_OK_ACTIVE");
            OkBtnStyle.normal.background = (Texture2D)Resources.Load("TEXTURES/NEW_BTN_OK_NORMAL");

            currentTexture = null;
        }

        // A "Wicket" result shows the try-again texture when it paid nothing and the lose texture
        // otherwise; every other result shows the win texture.
        if (currentTexture == null)
        {
            if (gachaOutput == "Wicket")
            {
                if (totlaRunsGains == 0)
                {
                    currentTexture = (Texture2D)Resources.Load("TEXTURES/TEX_TRY_AGAIN");
                }
                else
                {
                    currentTexture = (Texture2D)Resources.Load("TEXTURES/TEX_GACHA_LOSE");
                }
            }
            else
            {
                currentTexture = (Texture2D)Resources.Load("TEXTURES/TEX_GACHA_WIN");
            }
        }

        if (currentTexture != null)
        {
            GUI.DrawTexture(new Rect(BG_Pos.x, BG_Pos.y, BG_Size.x, BG_Size.y), currentTexture);
        }

        // Coin layout: e.g. totlaRunsGains 3 with rewardValue 100 shows "300 Coins".
        if (!PowerUp)
        {
            Prize = string.Empty + (totlaRunsGains * rewardValue);
            gui.Label(UWon_Pos.x, UWon_Pos.y, UWon_Size.x, UWon_Size.y, UWon, UWonSize, Color.white);

            gui.Label(Prize_Power_Pos.x, Prize_Power_Pos.y, Prize_Power_Size.x, Prize_Power_Size.y, (Prize) + " Coins", PrizePowerSize, Color.white);
            // Also sets the left reel face to the coin texture while the popup is shown.
            GameObject.Find("left_Eye").GetComponent<Renderer>().material.mainTexture = (Texture2D)Resources.Load("TEXTURES/coins");
            GUI.DrawTexture(new Rect(Image_Pos.x, Image_Pos.y, Image_Size.x, Image_Size.y), (Texture2D)Resources.Load("TEXTURES/coins"));
        }
        else
        {
            // Power-up layout shows the heading, "FREE POWER UP" and the item name, with its icon.
            gui.Label(UWon_Pos.x, UWon_Pos.y, UWon_Size.x, UWon_Size.y, UWon, UWonSize, Color.white);
            gui.Label(Prize_Pos.x, Prize_Pos.y, Prize_Size.x, Prize_Size.y, Prize, PrizeSize, Color.white);
            gui.Label(Prize_Power_Pos.x, Prize_Power_Pos.y, Prize_Power_Size.x, Prize_Power_Size.y, Prize_Power, PrizePowerSize, Color.white);
            GUI.DrawTexture(new Rect(Image_Pos.x, Image_Pos.y, Image_Size.x, Image_Size.y), Power);
        }

        // Claim by button or by the back key.
        if (gui.Button(420, 495, 163, 76, IMAGE_TYPE.BTN_CLAIM_NORMAL, IMAGE_TYPE.BTN_CLAIM_ACTIVE, false) || gui.isBackKeyPressed)
        {
            gui.isBackKeyPressed = false;
            GameManager.SharedInstance.isbackkey = false;
            // Clearing these closes the popup and stops OnGUI reopening it through either branch.
            VideoWatched = false;
            currentTexture = null;
            isSpinAgain = false;
            isPopUpEnable = false;
            isGameEnd = false;
            // totalCoins accumulates across claims in this scene; only this claim's prize is
            // credited.
            totalCoins = totalCoins + (totlaRunsGains * rewardValue);
            // For a power-up ShowImage set totlaRunsGains to 0, so 0 coins are credited here.
            GameManager.SharedInstance.updateTotalcoinsEarned(totlaRunsGains * rewardValue);
            if (PowerUp)
            {
                // Power-up claims report the item name; coin claims report the multiplier and the
                // coin amount.
                RGAnalyticsManager.SendEvent("Spin&Win", "Reward", Prize_Power, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, PlayerPrefs.GetInt("TotalCoinsEarned").ToString(), string.Empty);
            }
            else
            {
                RGAnalyticsManager.SendEvent("Spin&Win", "Reward", totlaRunsGains.ToString(), string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "source", "1", (totlaRunsGains * rewardValue).ToString(), PlayerPrefs.GetInt("TotalCoinsEarned").ToString(), string.Empty);
            }
            // Claiming the last ball's prize locks the spin until the cooldown stamp written at
            // spin time has passed.
            GachaLock = totalBalls == 0;
        }
    }
    private void TextureChanges()
    {
        spinningTime = spinningTime + 1;
    }
    /// <summary>
    /// Runs once a second from the spin's InvokeRepeating; on the fifth call it draws the result,
    /// restores the idle reels, stops the repeat and starts WaitForTime.
    /// </summary>
    void TextureChange()
    {
        spinningTime = spinningTime + 1;

        // spinningTime only ever moves in whole steps, so the float comparison with 5 is exact.
        if (spinningTime == 5)
        {
            int pathProb;

            if (getStartGachaSpin < 1)
            {
                // The integer Random.Range excludes its upper bound: this gives 20 to 79, the
                // other branch 1 to 99.
                pathProb = Random.Range(20, 80);
            }
            else
            {
                pathProb = Random.Range(1, 100);
            }

            // With the default CoinsProb of 90, rolls 1 to 90 use the coin table and 91 to 99 the
            // power-up table.
            if (pathProb <= CoinsProb)
            {
                int Prob;
                if (getStartGachaSpin < 1)
                {
                    Prob = Random.Range(20, 80);
                }
                else
                {
                    // The bands below split 1 to 99 as: up to 5 Coins[6], 6 to 30 Coins[0], 31 to
                    // 45 Coins[1], 46 to 60 Coins[2], 61 to 70 Coins[3], 71 to 75 Coins[4], 76 to
                    // 95 a power-up, and 96 to 99 Coins[5].
                    Prob = Random.Range(1, 100);
                }
                // Coins Start
                GameObject.Find("left_Eye").GetComponent<Renderer>().material.mainTexture = (Texture2D)Resources.Load("TEXTURES/coins");
                GameObject.Find("middle_Eye").GetComponent<Renderer>().material.mainTexture = (Texture2D)Resources.Load("TEXTURES/coins");
                GameObject.Find("right_Eye").GetComponent<Renderer>().material.mainTexture = (Texture2D)Resources.Load("TEXTURES/coins");

                if (Prob <= 5)
                {
                    // This band leaves gachaOutput as the previous spin set it.
                    totlaRunsGains = Coins[6];
                    PowerUp = false;
                    GameObject.Find("left_Eye").GetComponent<Renderer>().material.mainTexture = (Texture2D)Resources.Load("TEXTURES/coins");
                    GameObject.Find("middle_Eye").GetComponent<Renderer>().material.mainTexture = (Texture2D)Resources.Load("TEXTURES/coins");
                    GameObject.Find("right_Eye").GetComponent<Renderer>().material.mainTexture = (Texture2D)Resources.Load("TEXTURES/coins");
                }
                else if (Prob > 5 && Prob <= 30)// 25 Prob
                {
                    gachaOutput = "0Run";

                    totlaRunsGains = Coins[0];
                    PowerUp = false;
                }
                else if (Prob > 30 && Prob <= 45)// 15 Prob
                {

                    gachaOutput = "1Run";
                    totlaRunsGains = Coins[1]; ;
                    PowerUp = false;
                }

                else if (Prob > 45 && Prob <= 60)// 15
                {

                    gachaOutput = "2Runs";
                    PowerUp = false;

                    totlaRunsGains = Coins[2];
                }
                else if (Prob > 60 && Prob <= 70) // 10
                {

                    gachaOutput = "3Runs";
                    totlaRunsGains = Coins[3];
                    PowerUp = false;
                }
                else if (Prob > 70 && Prob <= 75)// 5
                {

                    gachaOutput = "Four Runs";
                    PowerUp = false;

                    totlaRunsGains = Coins[4];
                }
                else if (Prob > 75 && Prob <= 85)// 10
                {
                    // When no power-up is returned (-1) the spin pays a multiplier of 1 to 4 and
                    // leaves gachaOutput unchanged.
                    MyPowerOrCoins = GachaPowerUps.Instance.ChoosePowerUps();
                    if (MyPowerOrCoins != -1)
                    {
                        ShowImage(MyPowerOrCoins);
                        PowerUp = true;
                    }
                    else
                    {
                        totlaRunsGains = Random.Range(1, 5);
                        PowerUp = false;
                    }
                }
                else if (Prob > 85 && Prob <= 95)// 10
                {

                    // Same as the band above: a power-up, or 1 to 4 units when none is returned.
                    MyPowerOrCoins = GachaPowerUps.Instance.ChoosePowerUps();
                    if (MyPowerOrCoins != -1)
                    {
                        ShowImage(MyPowerOrCoins);
                        PowerUp = true;
                    }
                    else
                    {
                        totlaRunsGains = Random.Range(1, 5);
                        PowerUp = false;
                    }
                }
                else if (Prob > 95)// 5
                {
                    gachaOutput = "Six Runs";
                    PowerUp = false;
                    // E.g. a roll of 97 lands here and pays Coins[5] times rewardValue.
                    totlaRunsGains = Coins[5];
                }
            }
            else if (pathProb >= CoinsProb)
            {
                int GachaProb = Random.Range(1, 100);
                GameObject.Find("left_Eye").GetComponent<Renderer>().material.mainTexture = (Texture2D)Resources.Load("TEXTURES/coins");
                GameObject.Find("middle_Eye").GetComponent<Renderer>().material.mainTexture = (Texture2D)Resources.Load("TEXTURES/coins");
                GameObject.Find("right_Eye").GetComponent<Renderer>().material.mainTexture = (Texture2D)Resources.Load("TEXTURES/coins");


                // Rolls 1 to 97 all try for a power-up across these three bands; only 98 and 99
                // pay Coins[6].
                if (GachaProb <= 85) 
                {
                    MyPowerOrCoins = GachaPowerUps.Instance.ChoosePowerUps();
                    if (MyPowerOrCoins != -1)
                    {
                        ShowImage(MyPowerOrCoins);
                        PowerUp = true;
                    }
                    else
                    {
                        totlaRunsGains = Random.Range(1, 5);
                        PowerUp = false;
                    }
                }
                else if (GachaProb > 85 && GachaProb <= 90)// 5
                {
                    MyPowerOrCoins = GachaPowerUps.Instance.ChoosePowerUps();
                    if (MyPowerOrCoins != -1)
                    {
                        ShowImage(MyPowerOrCoins);
                        PowerUp = true;
                    }
                    else
                    {
                        totlaRunsGains = Random.Range(1, 5);
                        PowerUp = false;
                    }
                }
                else if (GachaProb > 90 && GachaProb <= 97)// 7
                {

                    MyPowerOrCoins = GachaPowerUps.Instance.ChoosePowerUps();
                    if (MyPowerOrCoins != -1)
                    {
                        ShowImage(MyPowerOrCoins);
                        PowerUp = true;
                    }
                    else
                    {
                        totlaRunsGains = Random.Range(1, 5);
                        PowerUp = false;
                    }
                }
                else
                {
                    PowerUp = false;
                    totlaRunsGains = Coins[6];
                    GameObject.Find("left_Eye").GetComponent<Renderer>().material.mainTexture = (Texture2D)Resources.Load("TEXTURES/coins");
                    GameObject.Find("middle_Eye").GetComponent<Renderer>().material.mainTexture = (Texture2D)Resources.Load("TEXTURES/coins");
                    GameObject.Find("right_Eye").GetComponent<Renderer>().material.mainTexture = (Texture2D)Resources.Load("TEXTURES/coins");
                }
            }

            // Restores the result faces and hides the reel sprites now that the result textures
            // are set.
            GameObject.Find("left_Eye").GetComponent<Renderer>().enabled = true;
            GameObject.Find("middle_Eye").GetComponent<Renderer>().enabled = true;
            GameObject.Find("right_Eye").GetComponent<Renderer>().enabled = true;

            GameObject.Find("SPRITE_REEL_L").GetComponent<Renderer>().enabled = false;
            GameObject.Find("SPRITE_REEL_M").GetComponent<Renderer>().enabled = false;
            GameObject.Find("SPRITE_REEL_R").GetComponent<Renderer>().enabled = false;
            // Stops the repeat so spinningTime does not pass 5 and draw another result.
            CancelInvoke("TextureChange");

            // Waits 0.75 seconds before the popup opens.
            StartCoroutine(WaitForTime(0.75f));
        }
    }
    /// <summary>
    /// Each case unlocks its item in the store list and in PlayerPrefs, and shows its icon on all
    /// three reels. Values outside 0 to 5 change only Prize and the coin prize.
    /// </summary>
    public void ShowImage(int powerUp)
    {
        // Prize is shown as the popup's middle line; Prize_Power set below is the item name.
        Prize = "FREE POWER UP";
        // A power-up pays no coins; the previous spin's multiplier is not claimed again.
        totlaRunsGains = 0;
        switch (powerUp)
        {
            case 0:
                Prize_Power = "SPRING BAT";
                Power = (Texture2D)Resources.Load("TEXTURES/TEX_STORE_ICON_1_G");
                GameObject.Find("left_Eye").GetComponent<Renderer>().material.mainTexture = (Texture2D)Resources.Load("TEXTURES/TEX_STORE_ICON_1_G");
                GameObject.Find("middle_Eye").GetComponent<Renderer>().material.mainTexture = (Texture2D)Resources.Load("TEXTURES/TEX_STORE_ICON_1_G");
                GameObject.Find("right_Eye").GetComponent<Renderer>().material.mainTexture = (Texture2D)Resources.Load("TEXTURES/TEX_STORE_ICON_1_G");
                Store.SharedInstance.StoreBattingUnLockList.Add(STORE.SPRING_BAT);
                PlayerPrefs.SetInt("SPRING BAT", 1);
                break;
            case 1:
                Prize_Power = "VAMPIRE BATSMAN";
                // The popup icon here uses a different texture from the one on the reels.
                Power = (Texture2D)Resources.Load("TEXTURES/TEX_STORE_ICON_2_A_G");
                GameObject.Find("left_Eye").GetComponent<Renderer>().material.mainTexture = (Texture2D)Resources.Load("TEXTURES/TEX_STORE_ICON_2_G");
                GameObject.Find("middle_Eye").GetComponent<Renderer>().material.mainTexture = (Texture2D)Resources.Load("TEXTURES/TEX_STORE_ICON_2_G");
                GameObject.Find("right_Eye").GetComponent<Renderer>().material.mainTexture = (Texture2D)Resources.Load("TEXTURES/TEX_STORE_ICON_2_G");
                PlayerPrefs.SetInt("VAMPIRE BATSMAN", 1);
                Store.SharedInstance.StoreBattingUnLockList.Add(STORE.VAMPIRE_BATSMAN);
                break;
            case 2:
                Prize_Power = "MAD UMPIRE";
                Power = (Texture2D)Resources.Load("TEXTURES/TEX_STORE_ICON_3_G");
                GameObject.Find("left_Eye").GetComponent<Renderer>().material.mainTexture = (Texture2D)Resources.Load("TEXTURES/TEX_STORE_ICON_3_G");
                GameObject.Find("middle_Eye").GetComponent<Renderer>().material.mainTexture = (Texture2D)Resources.Load("TEXTURES/TEX_STORE_ICON_3_G");
                GameObject.Find("right_Eye").GetComponent<Renderer>().material.mainTexture = (Texture2D)Resources.Load("TEXTURES/TEX_STORE_ICON_3_G");
                Store.SharedInstance.StoreBattingUnLockList.Add(STORE.BAT_MAD_UMPIRE);
                PlayerPrefs.SetInt("MAD UMPIRE", 1);
                break;
            case 3:
                Prize_Power = "SUPERFAST BALL";
                Power = (Texture2D)Resources.Load("TEXTURES/TEX_STORE_ICON_5_G");
                GameObject.Find("left_Eye").GetComponent<Renderer>().material.mainTexture = (Texture2D)Resources.Load("TEXTURES/TEX_STORE_ICON_5_G");
                GameObject.Find("middle_Eye").GetComponent<Renderer>().material.mainTexture = (Texture2D)Resources.Load("TEXTURES/TEX_STORE_ICON_5_G");
                GameObject.Find("right_Eye").GetComponent<Renderer>().material.mainTexture = (Texture2D)Resources.Load("TEXTURES/TEX_STORE_ICON_5_G");
                Store.SharedInstance.StoreBowlingUnLockList.Add(STORE.SPEED_BALL);
                PlayerPrefs.SetInt("SUPERFAST BALL", 1);
                break;
            case 4:
                Prize_Power = "FIRE BALL";
                Power = (Texture2D)Resources.Load("TEXTURES/TEX_STORE_ICON_6_G");
                GameObject.Find("left_Eye").GetComponent<Renderer>().material.mainTexture = (Texture2D)Resources.Load("TEXTURES/TEX_STORE_ICON_6_G");
                GameObject.Find("middle_Eye").GetComponent<Renderer>().material.mainTexture = (Texture2D)Resources.Load("TEXTURES/TEX_STORE_ICON_6_G");
                GameObject.Find("right_Eye").GetComponent<Renderer>().material.mainTexture = (Texture2D)Resources.Load("TEXTURES/TEX_STORE_ICON_6_G");
                Store.SharedInstance.StoreBowlingUnLockList.Add(STORE.FIRE_BALL);
                PlayerPrefs.SetInt("FIRE BALL", 1);
                break;
            case 5:
                Prize_Power = "BOWLER REVIEW";
                Power = (Texture2D)Resources.Load("TEXTURES/TEX_STORE_ICON_7_G");
                GameObject.Find("left_Eye").GetComponent<Renderer>().material.mainTexture = (Texture2D)Resources.Load("TEXTURES/TEX_STORE_ICON_7_G");
                GameObject.Find("middle_Eye").GetComponent<Renderer>().material.mainTexture = (Texture2D)Resources.Load("TEXTURES/TEX_STORE_ICON_7_G");
                GameObject.Find("right_Eye").GetComponent<Renderer>().material.mainTexture = (Texture2D)Resources.Load("TEXTURES/TEX_STORE_ICON_7_G");
                Store.SharedInstance.StoreBowlingUnLockList.Add(STORE.BALL_MAD_UMPIRE);
                PlayerPrefs.SetInt("BOWLER REVIEW", 1);
                break;
        }
    }
    /// <summary>
    /// Saves the drawn multiplier and the ball count, waits hold seconds, then marks the result
    /// ready for OnGUI.
    /// </summary>
    private IEnumerator WaitForTime(float hold)
    {
        PlayerPrefs.SetInt("totlaRunsGains", totlaRunsGains);
        PlayerPrefs.SetInt("totalBalls", totalBalls);
        yield return new WaitForSeconds(hold);

        // isSpinAgain opens the end popup for this result, so every spin's prize is claimed.
        isSpinAgain = true;
        isSpinning = false;
        // Both cases clear currentTexture, so EndPopUp chooses the texture for this spin's result.
        switch (gachaOutput)
        {
            case "0Run":
                currentTexture = null;
                break;
            default:
                currentTexture = null;
                break;
        }
    }
    /// <summary>
    /// Clears the back flag, then loads MainMenu; the scene change takes effect after this frame,
    /// so the state change below still runs.
    /// </summary>
    void DelayFunct_()
    {
        isBack = false;
        Application.LoadLevel("MainMenu");

        GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
    }
    /// <summary>
    /// Confirm dialog drawn every OnGUI call while isBack is true.
    /// </summary>
    void BackPopUp()
    {
        // shaded background
        gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG_TOSS);
        gui.DrawTexture(86, 128, 788, 367, IMAGE_TYPE.NEW_TEX_PAUSE_BG);
        gui.Label(250, 140, 500, 250, "Do you want to return to Main Menu ?", 36, Color.white, TextAnchor.MiddleCenter);
        if (gui.Button(194, 369, 159, 80, IMAGE_TYPE.NEW_BTN_YES_NORMAL, IMAGE_TYPE.NEW_BTN_YES_ACTIVE, false))
        {
            // Yes stops the reel sound, flags GameManager that the player is returning from this
            // screen, and loads MainMenu.
            MySound.StopSound(SOUND_CLIP.GACHA_REEL, transform);
            GameManager.SharedInstance.backfromgacha = true;
            Application.LoadLevel("MainMenu");
        }

        // No, or the back key, closes the dialog and clears the back-key flags.
        if (gui.Button(608, 369, 159, 80, IMAGE_TYPE.NEW_BTN_NO_NORMAL, IMAGE_TYPE.NEW_BTN_NO_ACTIVE, false) || gui.isBackKeyPressed)
        {
            gui.isBackKeyPressed = false;
            GameManager.SharedInstance.isbackkey = false;
            isBack = false;
        }
    }

    /// <summary>
    /// Sets the main-menu game state after wait seconds.
    /// </summary>
    private IEnumerator CallDelay(float wait)
    {
        yield return new WaitForSeconds(wait);
        GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
    }

    
}
