/*
 * Shows a challenge-result effect by sliding the "AwesomePlane" object forward, then flagging a
 * stamp after 1.5 seconds. Awake hides the object at load. Each later activation runs Start again
 * through OnEnable. This finds the plane, keeps its first position in origPos, and pushes it to z
 * = 15. Update then eases its z toward 0 each frame.
 */
using UnityEngine;

public class ChallengesEffects : MonoBehaviour {

    public GameObject AwesomeText;
    public int CurrentStarCount;
    public int tempX ;
    public int tempY ;
    public bool isshowStamp;
    
    public Vector3 origPos = Vector3.zero;

    private static ChallengesEffects _instance = null;

    /// <summary>
    /// Looks up the first ChallengesEffects in the scene on first access and caches it.
    /// </summary>
    public static ChallengesEffects SharedInstance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(ChallengesEffects)) as ChallengesEffects;
            }
            return _instance;
        }

    }

    void Awake()
    {
        // Hides the object holding SharedInstance as soon as it loads, so the effect only appears
        // when activated later.
        SharedInstance.gameObject.SetActive(false);
    }

    void Start()
    {
        AwesomeText = GameObject.Find("AwesomePlane");
   
        // Only the first position is kept. Later activations find origPos already set and do not
        // overwrite it with the z = 15 position.
        if(origPos==Vector3.zero)
        {
            origPos=AwesomeText.transform.position;

        }
        DisplayEffect();
        AwesomeText.transform.position = new Vector3(AwesomeText.transform.position.x, AwesomeText.transform.position.y, 15);
        

    }

    void Update()
    {

        // Eases z toward 0 with t = 3.5 × deltaTime. From 15 at 60 fps, the first frame gives
        // about 14.1.
        AwesomeText.transform.position = new Vector3(AwesomeText.transform.position.x, AwesomeText.transform.position.y, Mathf.Lerp(AwesomeText.transform.position.z, 0f, Time.deltaTime * 3.5f));
        


    }
 

    void OnEnable()
    {
        Start();
    }

    void DisplayEffect()
    {
        if (GameManager.SharedInstance.isQuickChallengeWin)
        {
            // Uses the static star count on InGamecontroller to choose a branch.
            switch(InGamecontroller.CurrentStarCount)
            {
                case 1:
               
                    break;
                case 2:
             
                    break;
                case 3:
                
                    break;
            }
        }
        else
        {
          
        }

        // Sets isshowStamp 1.5 seconds after each DisplayEffect call.
        Invoke("ShowStamp", 1.5f);
    }

    void ShowStamp()
    {
        isshowStamp = true;
    }  
}
