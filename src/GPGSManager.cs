using UnityEngine;

#if UNITY_ANDROID

using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
#endif

#if UNITY_IOS
using UnityEngine.SocialPlatforms;
#endif


public class GPGSManager : MBSingleton<GPGSManager>
{   
    public delegate void VoidHandler();
    public VoidHandler Loginsuccesshandler;
    public static string UserName = string.Empty;

    void Awake()
    {
        GameObject.DontDestroyOnLoad(this.gameObject);
    }

    // Use this for initialization
    void Start()
    {
        Init();
    }

    public void Init()
    {
        Loginsuccesshandler = null;


        // Select the Google Play Games platform as our social platform implementation
#if UNITY_ANDROID
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();
        PlayGamesPlatform.DebugLogEnabled = true;
        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.Activate();
#endif

        if (PlayerPrefs.GetInt("DontAskForLogin") == 0)
        {
            Loginsuccesshandler = ShowAllUnlockedAchievements;
            Login();
        }
    }

    public void Login(VoidHandler AfterLoginSuccessHandler = null)
    {
        if (!Social.localUser.authenticated)
        {

#if UNITY_ANDROID             
           ((PlayGamesLocalUser)Social.localUser).Authenticate((success) =>
            {
                Debug.Log("RG_GPGS_Authenticate");
                if (success)
                {
                    if (AfterLoginSuccessHandler != null)
                    {
                        Debug.Log("RG_GPGS_AfterLoginSuccessHandler");
                        Loginsuccesshandler = AfterLoginSuccessHandler;
                    }
                    Debug.Log("RG_GPGS_AfterLoginSuccessHandler_1");
                    OnLoginSuccess();
                }
                else
                {
                    Debug.Log("RG_GPGS_OnLoginFailed");
                    OnLoginFailed();
                }
            });
#endif
        }            
    }
    public bool IsGPGSLoggedIn()
    {
        return Social.localUser.authenticated;
    }

    void OnLoginSuccess()
    {
#if UNITY_ANDROID
        PlayGamesLocalUser user = (PlayGamesLocalUser)Social.localUser;
        UserName = user.userName;
        Debug.Log("UserName" + UserName);
         DebugUtils.Log1("OnLoginSuccess" + UserName, 0, DebugCategory.ALL);
#endif 
        if (Loginsuccesshandler != null)
        {            
            Loginsuccesshandler();            
        }
        
    }

    void OnLoginFailed()
    {
#if UNITY_ANDROID
         DebugUtils.Log1("OnLoginFailed", 0, DebugCategory.ALL);
        PlayerPrefs.SetInt("DontAskForLogin", 1);
#endif
    }

    public void ShowAchievementsUI()
    {
        DebugUtils.Log1("ShowAchievementsUI", 0, DebugCategory.ALL);

        Loginsuccesshandler = null;
        if (!Social.localUser.authenticated)
        {
            Loginsuccesshandler = ShowAchievementsUI;
            Login();
        }
        else
        {
            Social.ShowAchievementsUI();
        }        
    }

    public void UnlockAchievement(string m_id)
    {
         DebugUtils.Log1("UnlockAchievement with index " + m_id, 0, DebugCategory.ALL);

        PlayerPrefs.SetInt(m_id, 1);
        Social.ReportProgress(m_id, 100.0f, (bool success) =>
       {
           if (success)
           {
                DebugUtils.Log1("UnlockAchievement success with id " + m_id, 0, DebugCategory.ALL);
           }
           else
           {
                DebugUtils.Log1("UnlockAchievement failed with id " + m_id, 0, DebugCategory.ALL);
           }                           
       });    
    }

    public void RevealAchievement(string m_id)
    {
        Social.ReportProgress(m_id, 0.00f, (bool success) =>
        {
           if (success)
           {
                DebugUtils.Log1("RevealAchievement success with id " + m_id, 0, DebugCategory.ALL);
           }
           else
           {
                DebugUtils.Log1("RevealAchievement failed with id " + m_id, 0, DebugCategory.ALL);
           }                           
        });

    }

    public void IncrementAchievement(string m_id, int steps)
    {
#if UNITY_ANDROID
        PlayGamesPlatform.Instance.IncrementAchievement(m_id, steps, (bool success) =>
        {
           if (success)
           {
                DebugUtils.Log1("IncrementAchievement success with id " + m_id, 0, DebugCategory.ALL);
           }
           else
           {
                DebugUtils.Log1("IncrementAchievement failed with id " + m_id, 0, DebugCategory.ALL);
           }                           
        });
#endif
    }

    public void ShowLeaderBoard()
    {
         DebugUtils.Log1("ShowLeaderBoard", 0, DebugCategory.ALL);

        Loginsuccesshandler = null;

        if (!Social.localUser.authenticated)
        {
            Loginsuccesshandler = ShowLeaderBoard;
            Login();
        }
        else
        {
            Social.ShowLeaderboardUI();
        }        
    }

    public void PostScore(string LeaderboardId, long score)
    {
        bool isSendScore = false;
        string currentScore = "Score" + LeaderboardId;
        if (!PlayerPrefs.HasKey(currentScore))
        {
            isSendScore = true;
        }
        else
        {
            if (score > long.Parse(PlayerPrefs.GetString(currentScore)))
            {
                isSendScore = true;
            }
        }

        if (isSendScore)
        {
            Social.ReportScore(score, LeaderboardId, (bool success) =>
            {
                if(success)
                {
                    // Kept as sent only once the leaderboard has it, so a failed post is tried again.
                    PlayerPrefs.SetString(currentScore, score.ToString());
                    DebugUtils.Log1("IncrementAchievement success with id " + LeaderboardId+score, 0, DebugCategory.ALL);
                }
                else
                {
                    DebugUtils.Log1("IncrementAchievement failed with id " + LeaderboardId + score, 0, DebugCategory.ALL);
                }
            });
        }
    }

    void ShowAllUnlockedAchievements()
    {
        for (int i = 0; i < Achievement.SharedInstance.AchievementArray2.Length; i++)
        {
            if (PlayerPrefs.GetInt(Achievement.SharedInstance.AchievementArray2[i]) == 1)
            {
                UnlockAchievement(Achievement.SharedInstance.AchievementArray2[i]);
            }
        }
    }

    public void Logout()
    {
#if UNITY_ANDROID
        PlayGamesPlatform.Instance.SignOut();
#endif
        PlayerPrefs.SetInt("DontAskForLogin", 1);
    }
}
