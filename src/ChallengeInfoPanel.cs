/*
 * Shows one challenge card and manages its lock state, with unlocking by coins or by a rewarded
 * video. Lock state lives in PlayerPrefs. The key is built from the challenge mode and from
 * ChallengeNo, mapped through the mode's lookup array on GameManager. Islocked reads that key, and
 * the IsLocked setter swaps the locked and unlocked panels to match. Callers set ChallengeNo and
 * ChallengeMode, then call UpdateData and CheckLockStatus; CheckLockStatus wires the unlock
 * buttons. A successful coin or video unlock writes the key to 1 and re-reads it, so the card
 * flips to unlocked at once.
 */
using System.Collections.Generic;
using DG.Tweening;
using I2.Loc;
using RGPlugins.AdMediation;
using RGPlugins.Utilities;
using UnityEngine;
using UnityEngine.UI;

public class ChallengeInfoPanel : MonoBehaviour
{
    #region PUBLIC_VARIABLES

    public Image BgImage;
    public Text ObjectiveTitle;
    public Text Objective1;
    public Text Objective2;
    public Text MainObjective;
    public Text Reward;
    public GameObject Unlocked_Panel;
    public Button Button_Panel;

    public GameObject Locked_Panel;
    public Text LockInfo;
    public Text Unlock_Coins;
    public Button Button_CoinUnlock;
    public Button Button_VideoUnlock;
    private bool m_IsLocked;


    /// <summary>
    /// Exactly one of the two panels is active after every assignment, so the setter must run with
    /// the value from Islocked whenever the stored state may have changed.
    /// </summary>
    public bool IsLocked
    {
        get
        {
            return m_IsLocked;
        }

        set
        {
            m_IsLocked = value;
            Unlocked_Panel.SetActive(!m_IsLocked);
            Locked_Panel.SetActive(m_IsLocked);
        }
    }

    public UIChallengeData.eChallengeMode ChallengeMode;
    /// <summary>
    /// Zero-based index into the mode's lookup array. It also drives the displayed title and the
    /// keys written by UnlockMode_VideoAd.
    /// </summary>
    internal int ChallengeNo;
    [SerializeField]
    private List<DOTweenAnimation> m_AnimationList;
    /// <summary>
    /// Points at the last card to wake.
    /// </summary>
    public static ChallengeInfoPanel instance;
    #endregion PUBLIC_VARIABLES

    #region TRANSITION_ANIMATION

    public List<DOTweenAnimation> AnimationList
    {
        get
        {
            return m_AnimationList;
        }

        set
        {
            m_AnimationList = value;
        }
    }
    #endregion TRANSITION_ANIMATION

    #region UNITY_CALLBACKS

    void Awake()
    {
        instance = this;
    }
    /// <summary>
    /// The lock state is re-read each time the card is shown, so an unlock made elsewhere while the
    /// card was hidden shows up. The enter tweens then restart from the beginning.
    /// </summary>
    private void OnEnable()
    {
        IsLocked = Islocked();
        AnimationList.ForEach(anim => { anim.DORestartById("ChallengeInfoEnter"); });

    }

    #endregion UNITY_CALLBACKS

    #region PUBLIC_METHODS
    /// <summary>
    /// Localizes the three objective keys and shows the sum of all four rewards as one number. For
    /// example, rewards of 100, 50, 50 and 25 display "275". The title is one-based: ChallengeNo 0
    /// shows "CHALLENGE 1".
    /// </summary>
    public void UpdateData(UIChallengeInfoData _UIChallengeInfoData)
    {
        BgImage.color = _UIChallengeInfoData.m_BGColor;
        Objective1.text = ScriptLocalization.Get(_UIChallengeInfoData.Objective1);
        Objective2.text = ScriptLocalization.Get(_UIChallengeInfoData.Objective2);
        MainObjective.text = ScriptLocalization.Get(_UIChallengeInfoData.MainObjective);
        Reward.text = (_UIChallengeInfoData.MainObjective_Reward + _UIChallengeInfoData.Objective1_Reward + _UIChallengeInfoData.Objective2_Reward + _UIChallengeInfoData.Bonus_Reward).ToString();
        ObjectiveTitle.text = "CHALLENGE " + (ChallengeNo + 1).ToString();
    }

    /// <summary>
    /// Picks the string array for the current mode, then reads "Subchallenge_&lt;mode int +
    /// 1&gt;_&lt;array entry&gt;". PlayerPrefs.GetInt returns 0 for a key that was never written,
    /// so a challenge is locked until something stores a non-zero value. For example, a mode with
    /// int value 1 and challengeno[ChallengeNo] == "3" reads key "Subchallenge_2_3".
    /// </summary>
    public bool Islocked()
    {
        string[] challengeno = new string[5];
        if (ChallengeMode == UIChallengeData.eChallengeMode.BEGINNER)
        {
            challengeno = GameManager.SharedInstance.Subchallenge_1_ChallengeNo;
        }
        if (ChallengeMode == UIChallengeData.eChallengeMode.PROFESSIONAL)
        {
            challengeno = GameManager.SharedInstance.Subchallenge_2_ChallengeNo;
        }
        if (ChallengeMode == UIChallengeData.eChallengeMode.WORLDCLASS)
        {
            challengeno = GameManager.SharedInstance.Subchallenge_3_ChallengeNo;
        }
        if (ChallengeMode == UIChallengeData.eChallengeMode.LEGENDARY)
        {
            challengeno = GameManager.SharedInstance.Subchallenge_4_ChallengeNo;
        }
        // ChallengeNo must be within the selected array's length, or the index throws.
        if (PlayerPrefs.GetInt("Subchallenge_" + ((int)ChallengeMode + 1) + "_" + challengeno[ChallengeNo]) == 0)
            return true;
        return false;
    }

    void UnlockNextChallengeofNextmode()
    {
        if (PlayerPrefs.GetInt("Subchallenge_1_" + 5) != 1)
        {
            for (int i = 0; i < 5; i++)
            {
                PlayerPrefs.SetInt("Subchallenge_2_" + (i + 1), 0);
            }
        }
        if (PlayerPrefs.GetInt("Subchallenge_1_" + 5) == 1)
        {
            PlayerPrefs.SetInt("Subchallenge_2_" + 1, 1);
            IsLocked = Islocked();
        }


        if (PlayerPrefs.GetInt("Subchallenge_2_" + 5) != 1)
        {
            for (int i = 0; i < 5; i++)
            {
                PlayerPrefs.SetInt("Subchallenge_3_" + (i + 1), 0);
            }

        }
        else
        {
            PlayerPrefs.SetInt("Subchallenge_3_" + 1, 1);
            IsLocked = Islocked();
        }

        if (PlayerPrefs.GetInt("Subchallenge_3_" + 5) != 1)
        {
            for (int i = 0; i < 5; i++)
            {
                PlayerPrefs.SetInt("Subchallenge_4_" + (i + 1), 0);
            }

        }
        else
        {
            PlayerPrefs.SetInt("Subchallenge_4_" + 1, 1);
            IsLocked = Islocked();
        }
    }

    /// <summary>
    /// Re-reads the lock state, then configures the locked panel. If the card is unlocked, the
    /// buttons are left as they were; the IsLocked setter has already hidden them with the locked
    /// panel.
    /// </summary>
    public void CheckLockStatus(UIChallengeInfoData _UIChallengeInfoData)
    {
        UIChallengeInfoData.UnlockMode _unlockMode = _UIChallengeInfoData.m_unlockMode;
        IsLocked = Islocked();
        // Without a "Challenges" video (the placement the video button plays) the mode is forced
        // to COINS, so the card never offers an unplayable video.
        bool adsEnable = RGAdSupportManager.IsVideoAvailable("Challenges");
        if (!adsEnable)
        {
            _unlockMode = UIChallengeInfoData.UnlockMode.COINS;
        }

        // RemoveAllListeners clears listeners added in code before adding one. Without it, each
        // call would stack another handler, and one click would unlock or charge several times.
        if (IsLocked)
        {
            switch (_unlockMode)
            {
                case UIChallengeInfoData.UnlockMode.WATCH_VIDEO:
                    Debug.LogError("video");
                    Button_VideoUnlock.gameObject.SetActive(true);
                    Button_CoinUnlock.gameObject.SetActive(false);
                    LockInfo.text = "Watch video to unlock challenge";
                    Button_VideoUnlock.onClick.RemoveAllListeners();
                    Button_VideoUnlock.onClick.AddListener(() => WatchVideoUnlockButton(_UIChallengeInfoData));
                    break;

                case UIChallengeInfoData.UnlockMode.COINS:
                    Button_CoinUnlock.gameObject.SetActive(true);
                    Button_VideoUnlock.gameObject.SetActive(false);
                    LockInfo.text = "Unlock with coins";
                    Unlock_Coins.text = _UIChallengeInfoData.CoinsToUnlock.ToString();
                    Button_CoinUnlock.onClick.RemoveAllListeners();
                    Button_CoinUnlock.onClick.AddListener(() => CoinUnlockButton(_UIChallengeInfoData));
                    break;
            }

        }
    }

    /// <summary>
    /// Availability is checked again at click time because it can change after CheckLockStatus ran.
    /// The unlock happens only inside the callback, and only when the request succeeded and the
    /// reward is to be released. A dismissed or failed video leaves the challenge locked.
    /// </summary>
    public void WatchVideoUnlockButton(UIChallengeInfoData _UIChallengeInfoData)
    {
        bool adsEnable = RGAdSupportManager.IsVideoAvailable("Challenges");

        if (adsEnable)
        {
            RGPluginsLogs.Log("#### Requesting Rewarded video Challenge Info");
            RGAdSupportManager.ShowVideoRewardAd("Challenges", callBackObj =>
            {
                if (callBackObj.IsRequestSuccessfull && callBackObj.ShouldReleaseReward)
                {
                    UnlockMode_VideoAd();
                    RGPluginsLogs.Log("You have successfully seen the video ad. Here is the reward.");
                }
            });
        }
        else
        {
            RGPluginsLogs.Log("#### Not available Rewarded video Challenge Info");
            UnityAndroidExtras.instance.makeToast("Video Not Available", 1);
            // With no video available, re-running CheckLockStatus forces the coin mode, so the
            // card switches to the coin button.
            CheckLockStatus(_UIChallengeInfoData);
        }

    }

    /// <summary>
    /// Checks the stored "TotalCoinsEarned" balance against the cost. An equal balance is enough,
    /// since the test is strictly less-than. The coins are deducted only when the player confirms
    /// the two-button popup.
    /// </summary>
    public void CoinUnlockButton(UIChallengeInfoData _UIChallengeInfoData)
    {
        if (PlayerPrefs.GetInt("TotalCoinsEarned") < _UIChallengeInfoData.CoinsToUnlock)
        {
            PopUpManager.instance.CreatePopUp(PopUpBase.ePOPUPTYPE.ONE_BUTTON, "Insufficient coins", string.Empty, null, null);
        }
        else
        {
            PopUpManager.instance.CreatePopUp(
              PopUpBase.ePOPUPTYPE.TWO_BUTTON,
              "Are you sure you want to unlock ?",
              string.Empty,
             delegate
              {
                  // The new balance is written to both GameManager and PlayerPrefs, keeping them
                  // in step. For example, 500 coins and a cost of 200 leave 300.
                  GameManager.SharedInstance.TotalCoinsEarned = PlayerPrefs.GetInt("TotalCoinsEarned") - _UIChallengeInfoData.CoinsToUnlock;
                  PlayerPrefs.SetInt("TotalCoinsEarned", GameManager.SharedInstance.TotalCoinsEarned);
                  UnlockMode(_UIChallengeInfoData);
                  // Re-reading after UnlockMode wrote the key flips the card to its unlocked
                  // panel.
                  IsLocked = Islocked();
              },
              null);
        }
    }

    /// <summary>
    /// Uses the same mode-to-array selection as Islocked, so the key written here is the one
    /// Islocked reads back. The analytics event is sent before the key is stored.
    /// </summary>
    void UnlockMode(UIChallengeInfoData _UIChallengeInfoData)
    {
        string[] challengeno = new string[5];
        if (ChallengeMode == UIChallengeData.eChallengeMode.BEGINNER)
        {
            challengeno = GameManager.SharedInstance.Subchallenge_1_ChallengeNo;
        }
        if (ChallengeMode == UIChallengeData.eChallengeMode.PROFESSIONAL)
        {
            challengeno = GameManager.SharedInstance.Subchallenge_2_ChallengeNo;
        }
        if (ChallengeMode == UIChallengeData.eChallengeMode.WORLDCLASS)
        {
            challengeno = GameManager.SharedInstance.Subchallenge_3_ChallengeNo;
        }
        if (ChallengeMode == UIChallengeData.eChallengeMode.LEGENDARY)
        {
            challengeno = GameManager.SharedInstance.Subchallenge_4_ChallengeNo;
        }

        RGAnalyticsManager.SendEvent("Challenge_Unlock", ChallengeMode.ToString(), ChallengeNo + string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "Sink", "1", _UIChallengeInfoData.CoinsToUnlock.ToString(), GameManager.SharedInstance.Total_Coins.ToString());
        PlayerPrefs.SetInt("Subchallenge_" + ((int)ChallengeMode + 1) + "_" + challengeno[ChallengeNo], 1);
    }

    /// <summary>
    /// Builds the key suffix from ChallengeNo + 1 directly, not through the mode's lookup array.
    /// For example, ChallengeNo 2 in a mode with int value 0 writes "Subchallenge_1_3". The lock
    /// state is then re-read from PlayerPrefs.
    /// </summary>
    public void UnlockMode_VideoAd()
    {
        PlayerPrefs.SetInt("Subchallenge_" + ((int)ChallengeMode + 1) + "_" + (ChallengeNo + 1), 1);
        IsLocked = Islocked();
    }
    #endregion PUBLIC_METHODS
}
