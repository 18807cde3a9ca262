using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class RandomiseFilederAndBatsManIdlePos : MonoBehaviour
{
    public Fielder[] Fielders;
    public BatsmanScript[] BatsMan;
    public int[] Fielder;
    public bool Randomise;
    public bool OncePerIdle;
    // Start is called before the first frame update
    void Start()
    {
        // Fielder holds indices into Fielders, starting as 0..n-1. It is shuffled on every
        // SHOW_PITCH, and its first four entries choose which fielders animate. Fielders needs at
        // least four entries.
        this.Fielder = new int[Fielders.Length];

        for (int i = 0; i < Fielders.Length; i++)
        {
            this.Fielder[i] = i;
        }

    }

    // Update is called once per frame
    void Update()
    {
        // OncePerIdle makes this block run once per SHOW_PITCH phase. START_BOWLING clears it
        // again.
        if (InGamecontroller.SharedInstance.currentState == INGAME_STATES.SHOW_PITCH && !OncePerIdle)
        {
            RandomizeArray(this.Fielder);

            
            selectFourFielderForIdleAnim();
            // Batsmen pick their idle pose one second after the fielders.
            Invoke("RandomiseBatsMan", 1);
            OncePerIdle = true;
        }
        // Runs on every frame of START_BOWLING and sets the same animator values each time.
        if (InGamecontroller.SharedInstance.currentState == INGAME_STATES.START_BOWLING )
        {
            OncePerIdle = false;
            for (int i = 0; i < 4; i++)
            {
                Fielders[this.Fielder[i]].Fielder_Animator.SetInteger("ReadyToField", 1);
            }
            for (int i = 0; i < BatsMan.Length; i++)
            {
                if (BatsMan[i].gameObject.activeSelf)
                    BatsMan[i].Player.SetInteger("IdleState", 0);
            }

        }
    }

    void RandomiseBatsMan()
    {
        for (int i = 0; i < BatsMan.Length; i++)
        {
            if (BatsMan[i].gameObject.activeSelf)
            {
                // The integer range excludes 5, so the pose is 1 to 4. IdleState 0 is the bowling
                // pose set in Update.
                BatsMan[i].Player.SetInteger("IdleState", UnityEngine.Random.Range(1, 5));
            }
        }
    }
    void selectFourFielderForIdleAnim()
    {
        for (int i = 0; i < 4; i++)
        {
           Fielders[this.Fielder[i]].Fielder_Animator.SetInteger("IdleState", 1);
        }
    }

    static void RandomizeArray(int[] arr)
    {
        for (int i = arr.Length - 1; i > 0; i--)
        {
            // j runs from 0 to i, so each slot swaps with itself or an earlier one. With four
            // entries, i=3 swaps with 0–3.
            int j = UnityEngine.Random.Range(0, i + 1);

            int temp = arr[i];
            arr[i] = arr[j];
            arr[j] = temp;
        }
    }
}
