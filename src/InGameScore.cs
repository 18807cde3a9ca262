/*
 * Runs the in-match HUD. Each frame, Update reads the match controller, batsman and ball
 * singletons and uses them to show or hide the score panel, tutorial panel, ready image, batting
 * controls, effect banners and run button, and it copies live runs, wickets and overs into the
 * text fields. Public methods and button callbacks switch the loft, run, bowling-side, fielding
 * and power-up controls, and pass each press back into controller, batsman and store state.
 * OnEnable caches the three Toggle components before anything uses them. UpdateScore also copies
 * extras, wickets and target into static fields, which the match summary reads once the match is
 * over.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class InGameScore : StateBehaviour
{
    /// <summary>
    /// Score panel. InitializeData hides it, Update hides it whenever the controller's HUD flag is
    /// off, and UpdateScore shows it again.
    /// </summary>
    public GameObject m_panel;
    public Text m_playerTeamName;
    public Text m_opponentTeamName;
    public Text m_Runs;
    public Text m_Wicket;
    public Text m_Overs;

    public Text m_strikerName;
    public Text m_strikerRuns;
    public Text m_ballsStrikerPlayed;

    public Text m_nonStrikerName;
    public Text m_nonStrikerRuns;
    public Text m_ballsNonStrikerPlayed;

    /// <summary>
    /// Banners indexed by CheckForBoundary: 0 four, 1 six, 2 out, 3 wide, 4 no-ball, 5 not out, 6
    /// free hit. The list needs at least seven entries.
    /// </summary>
    public List<GameObject> m_EffectsObject;

    public GameObject m_BoundaryPanel;
    public GameObject m_LoftButton;
    public GameObject m_RunButton;
    public GameObject m_BowlingSideButton;

    public Text m_fieldingType;
    public GameObject m_FieldingPanel;
    public GameObject m_fieldingLeftButton;
    public GameObject m_fieldingRightButton;

    /// <summary>
    /// Batting power-up buttons, indexed directly by the power-up index passed to
    /// EnableBattingPowerup.
    /// </summary>
    public List<GameObject> m_BattingPowerups;
    /// <summary>
    /// Bowling power-up buttons. OnBowlingPowerupBtnClick reaches them with the power-up index
    /// minus four.
    /// </summary>
    public List<GameObject> m_BowlingPowerups;
    public GameObject m_TutorialPanel;
    public GameObject m_battingControls;
    public GameObject m_readyImage;
    public RawImage Ingame_Greedy_Tex;
     

    /// <summary>
    /// Filled in OnEnable from the three button objects, so these stay null until the component has
    /// been enabled once.
    /// </summary>
    internal Toggle m_lofttoggle;
    internal Toggle m_runToggle;
    internal Toggle m_bowlingSideToggle;

    /// <summary>
    /// Written by UpdateScore on every HUD frame. _PlayerTeamRuns holds the controller's extras,
    /// not the full score; MatchSummary adds every batsman's runs on top of it.
    /// </summary>
    public static int _PlayerTeamRuns, _TargetRuns, _PlayerWicketFall;
    /// <summary>
    /// Set in Awake, so the last instance to wake is the one other scripts reach.
    /// </summary>
    public static InGameScore instance;

    private void Awake()
    {
        instance = this;
    }
    /// <summary>
    /// The toggles are cached before InitializeData because InitializeData can call DisableLoft,
    /// which writes m_lofttoggle.
    /// </summary>
    private void OnEnable()
    {
        m_lofttoggle = m_LoftButton.GetComponent<Toggle>();
        m_runToggle = m_RunButton.GetComponent<Toggle>();
        m_bowlingSideToggle = m_BowlingSideButton.GetComponent<Toggle>();
        InitializeData();
    }
    /// <summary>
    /// Clears the effect banner and every power-up button, so re-enabling the HUD does not show
    /// stale ones.
    /// </summary>
    private void OnDisable()
    {
        m_BoundaryPanel.SetActive(false);
        DisableAllPowerups();
    }
    /// <summary>
    /// Resets the score texts to zero and sets both team names by index into the controller's
    /// country name table. When the player is bowling and field selection is on, it also shows the
    /// current field set name and hides the loft button.
    /// </summary>
    private void InitializeData()
    {
        m_panel.SetActive(false);
        m_playerTeamName.text = InGamecontroller.CountryNamesNEW1[GameManager.SharedInstance.playerTeamIndex];
        m_opponentTeamName.text = InGamecontroller.CountryNamesNEW1[GameManager.SharedInstance.opponentTeamIndex];
        m_Runs.text = "0";
        m_Wicket.text = "0";
        m_Overs.text = "0.0";
        if (InGamecontroller.SharedInstance != null && InGamecontroller.SharedInstance.isPlayerBatting == false && InGamecontroller.SharedInstance.isEnableFieldingSelection)
        {
            m_fieldingType.text = InGamecontroller.SharedInstance.FieldingType[InGamecontroller.SharedInstance.FieldingIndex];
            DisableLoft();
        }
    }

    /// <summary>
    /// Runs in a fixed order each frame: tutorial panel, batting controls, score or effect banner,
    /// ready image, then the run button.
    /// </summary>
    private void Update()
    {
        if (IsFTUEScreenEnabled())
        {
            m_TutorialPanel.SetActive(true);
        }
        else
        {
            m_TutorialPanel.SetActive(false);
        }
        // Batting controls show only while the batsman is in batting position and the pause menu
        // is not open. SlidePlayerHere is called on every such frame.
        if (BatsmanScript.SharedInstance != null && BatsmanScript.SharedInstance.isBattingPos == true && PopUpManager.PopUpList.Contains(PopUpBase.ePOPUPTYPE.PAUSE_MENU) == false)
        {
            m_battingControls.SetActive(true);
            BatsmanScript.SharedInstance.SlidePlayerHere();
        }
        else
        {
            m_battingControls.SetActive(false);
        }
        // With the HUD on, the score refreshes and the effect banner is forced off. With it off,
        // the panel hides and the controller's current effect picks a banner.
        if (InGamecontroller.SharedInstance != null && InGamecontroller.SharedInstance.isDisplayHud == true)
        {
            UpdateScore();
            UpdatePlayerData();
            m_BoundaryPanel.SetActive(false);
        }
        else
        {
            m_panel.SetActive(false);
            if (Effects.SharedInstance != null)
            {
                CheckForBoundary(Effects.SharedInstance.currentEffect);
            }
        }
        if (InGamecontroller.SharedInstance != null && InGamecontroller.SharedInstance.currentState == INGAME_STATES.SHOW_PITCH)
        {
            m_readyImage.SetActive(true);
        }
        else
        {
            m_readyImage.SetActive(false);
        }

        // The run button is shown only when every condition in the first check holds, and hidden
        // when any condition in the second holds. If neither set matches, the button keeps its
        // state. For example, RunningRuns of 3 still allows enabling, while 4 hides it.
        if (InGamecontroller.SharedInstance != null && InGamecontroller.SharedInstance.isPlayerBatting == true)
        {
            if (InGamecontroller.SharedInstance.currentState == INGAME_STATES.READY_TO_PLAY &&
                GameManager.SharedInstance.isFunMode == false &&
                InGamecontroller.SharedInstance.takeRunDecision == true &&
                InGamecontroller.SharedInstance.isPlayerBatting == true &&
                BallScript.SharedInstance.isBallAtWicketKeeper == false &&
                BatsmanScript.SharedInstance.RunningRuns <= 3 &&
                InGamecontroller.SharedInstance.use_Power_VampireBatsMan == false)
            {
                GameManager.SharedInstance.isShowPowerTip = false;
                EnableRun();
            }

            if ((BallScript.SharedInstance.isBallAtWicketKeeper == true ||
                InGamecontroller.SharedInstance.isDisplayHud == false ||
                BatsmanScript.SharedInstance.RunningRuns > 3 ||
                InGamecontroller.SharedInstance.use_Power_VampireBatsMan == true))
            {
                DisableRun();
            }
        }
        else
        {
            DisableRun();
        }
    }
    /// <summary>
    /// Returns true only in the batting or bowling tutorial state, and false when no controller
    /// exists.
    /// </summary>
    public bool IsFTUEScreenEnabled()
    {
        return InGamecontroller.SharedInstance != null && (InGamecontroller.SharedInstance.currentState == INGAME_STATES.TUTORIAL_BATTING ||
                InGamecontroller.SharedInstance.currentState == INGAME_STATES.TUTORIAL_BOWLING);
    }

    /// <summary>
    /// Returns early while the pause menu is open, so the shown values freeze until it closes.
    /// </summary>
    private void UpdateScore()
    {
        if (PopUpManager.PopUpList.Contains(PopUpBase.ePOPUPTYPE.PAUSE_MENU))
            return;
        
        if (m_panel.activeInHierarchy == false)
        {
            m_panel.SetActive(true);
        }

        m_Runs.text = InGamecontroller.SharedInstance.CurrentMatchRuns.ToString();
        // The wicket count is prefixed with a dash, so 2 wickets reads "-2" next to the runs
        // field.
        m_Wicket.text = "-" + InGamecontroller.SharedInstance.WicketCount.ToString();
        // Shows completed overs, a dot, then legal balls: 3 overs and 4 good balls gives "3.4".
        m_Overs.text = InGamecontroller.SharedInstance.NoOfOversDone.ToString() + "." + InGamecontroller.SharedInstance.goodBallCnt.ToString();

        if (InGamecontroller.SharedInstance != null)
        {
            _PlayerTeamRuns = InGamecontroller.SharedInstance.TotalGameExtras;
            _PlayerWicketFall = InGamecontroller.SharedInstance.WicketCount;
            _TargetRuns = InGamecontroller.SharedInstance.TargetRuns;
        }
    }

    /// <summary>
    /// Chooses PlayerTeam or OpponentTeam by who is batting, then reads the striker at BatsManIndex
    /// and the non-striker at RunnerIndex. Returns early while paused.
    /// </summary>
    private void UpdatePlayerData()
    {
        if (PopUpManager.PopUpList.Contains(PopUpBase.ePOPUPTYPE.PAUSE_MENU))
            return;
        
        if (InGamecontroller.SharedInstance.isPlayerBatting == true)
        {
            // Only the text before the first '(' is shown: "Ravi (wk)" becomes "Ravi ", and a name
            // without '(' is kept whole.
            string[] strikerName = GameManager.SharedInstance.PlayerTeam[GameManager.SharedInstance.BatsManIndex].Name.Split('(');
            string[] runnerName = GameManager.SharedInstance.PlayerTeam[GameManager.SharedInstance.RunnerIndex].Name.Split('(');

            // If both cut names match, all six labels keep their previous values. The striker's
            // runs get a trailing "*".
            if (strikerName[0] != runnerName[0])
            {
                m_strikerName.text = strikerName[0];
                m_strikerRuns.text = GameManager.SharedInstance.PlayerTeam[GameManager.SharedInstance.BatsManIndex].BatsmanRuns.ToString() + "*";
                m_ballsStrikerPlayed.text = GameManager.SharedInstance.PlayerTeam[GameManager.SharedInstance.BatsManIndex].BallsPlayed.ToString();

                m_nonStrikerName.text = runnerName[0];
                m_nonStrikerRuns.text = GameManager.SharedInstance.PlayerTeam[GameManager.SharedInstance.RunnerIndex].BatsmanRuns.ToString();
                m_ballsNonStrikerPlayed.text = GameManager.SharedInstance.PlayerTeam[GameManager.SharedInstance.RunnerIndex].BallsPlayed.ToString();
            }
        }
        else
        {
            string[] strikerName = GameManager.SharedInstance.OpponentTeam[GameManager.SharedInstance.BatsManIndex].Name.Split('(');
            string[] runnerName = GameManager.SharedInstance.OpponentTeam[GameManager.SharedInstance.RunnerIndex].Name.Split('(');

            if (strikerName[0] != runnerName[0])
            {
                m_strikerName.text = strikerName[0];
                m_strikerRuns.text = GameManager.SharedInstance.OpponentTeam[GameManager.SharedInstance.BatsManIndex].BatsmanRuns.ToString() + "*";
                m_ballsStrikerPlayed.text = GameManager.SharedInstance.OpponentTeam[GameManager.SharedInstance.BatsManIndex].BallsPlayed.ToString();


                m_nonStrikerName.text = runnerName[0];
                m_nonStrikerRuns.text = GameManager.SharedInstance.OpponentTeam[GameManager.SharedInstance.RunnerIndex].BatsmanRuns.ToString();
                m_ballsNonStrikerPlayed.text = GameManager.SharedInstance.OpponentTeam[GameManager.SharedInstance.RunnerIndex].BallsPlayed.ToString();
            }
        }
    }
    /// <summary>
    /// Any effect other than these seven leaves the banners and the panel as they are.
    /// </summary>
    private void CheckForBoundary(EFFECTS _effect)
    {
        switch (_effect)
        {
            case EFFECTS.EFFECT_4_RUNS:
                ActivateBoundaryObjects(m_EffectsObject[0]);
                m_BoundaryPanel.SetActive(true);
                break;
            case EFFECTS.EFFECT_6_RUNS:
                ActivateBoundaryObjects(m_EffectsObject[1]);
                m_BoundaryPanel.SetActive(true);
                break;
            case EFFECTS.EFFECT_OUT:
                ActivateBoundaryObjects(m_EffectsObject[2]);
                m_BoundaryPanel.SetActive(true);
                break;
            case EFFECTS.EFFECT_WIDE:
                ActivateBoundaryObjects(m_EffectsObject[3]);
                m_BoundaryPanel.SetActive(true);
                break;
            case EFFECTS.EFFECT_NO_BALL:
                ActivateBoundaryObjects(m_EffectsObject[4]);
                m_BoundaryPanel.SetActive(true);
                break;
            case EFFECTS.EFFECT_NOT_OUT:
                ActivateBoundaryObjects(m_EffectsObject[5]);
                m_BoundaryPanel.SetActive(true);
                break;
            case EFFECTS.EFFECT_FREE_HITS:
                ActivateBoundaryObjects(m_EffectsObject[6]);
                m_BoundaryPanel.SetActive(true);
                break;
        }
    }
    /// <summary>
    /// Hides every banner before showing the chosen one, so only one is visible at a time.
    /// </summary>
    private void ActivateBoundaryObjects(GameObject _gameObject)
    {
        for (int i = 0; i < m_EffectsObject.Count; i++)
        {
            m_EffectsObject[i].SetActive(false);
        }
        _gameObject.SetActive(true);
    }
    public void DisableObject(GameObject _gameObject)
    {
        _gameObject.SetActive(false);
    }
    private void DisableAllPowerups()
    {
        for (int i = 0; i < m_BattingPowerups.Count; i++)
        {
            m_BattingPowerups[i].SetActive(false);
        }
        for (int i = 0; i < m_BowlingPowerups.Count; i++)
        {
            m_BowlingPowerups[i].SetActive(false);
        }
    }

    /// <summary>
    /// The loft button is not shown while the batsman hand tutorial is running.
    /// </summary>
    public void EnableLoft()
    {
        if (!BatsManHandTutorial.Instance.StartTutorial)
        {
            m_LoftButton.SetActive(true);
        }
    }
    /// <summary>
    /// The toggle is reset to off before the button hides, so a re-shown loft button starts
    /// unchecked.
    /// </summary>
    public void DisableLoft()
    {
        m_lofttoggle.isOn = false;
        m_LoftButton.SetActive(false);
    }
    public void EnableRun()
    {
        ShowRunButton();
    }

    /// <summary>
    /// Update can call this every frame. The run toggle is forced off only while the batsman is in
    /// RUNNER_STAND; in other states the player's choice stays. The loft button is hidden each
    /// time.
    /// </summary>
    private void ShowRunButton()
    {
        DisableLoft();
        m_RunButton.SetActive(true);

        if (BatsmanScript.SharedInstance.currentState == BATSMAN_STATES.RUNNER_STAND)
        {
            m_runToggle.isOn = false;
        }
    }

    public void DisableRun()
    {
        m_runToggle.isOn = false;
        m_RunButton.SetActive(false);
    }

    /// <summary>
    /// Sets the toggle from the controller's left-side flag before showing the button, so the
    /// button opens matching the current side.
    /// </summary>
    public void EnableBowlingSide()
    {
        if (InGamecontroller.SharedInstance != null)
        {
            m_bowlingSideToggle.isOn = (InGamecontroller.SharedInstance.isLeftSideBowler == true) ? true : false;
        }
        m_BowlingSideButton.SetActive(true);
    }

    public void DisableBowlingSide()
    {
        m_BowlingSideButton.SetActive(false);
    }

    /// <summary>
    /// Shows or hides the field panel, both arrow buttons and the field name label together.
    /// </summary>
    public void HandleFieldingButtons(bool _Active)
    {
        m_FieldingPanel.SetActive(_Active);
        m_fieldingLeftButton.SetActive(_Active);
        m_fieldingRightButton.SetActive(_Active);
        m_fieldingType.gameObject.SetActive(_Active);
    }

    /// <summary>
    /// Indexes the list directly; an index outside the list throws.
    /// </summary>
    public void EnableBattingPowerup(int _Index, bool _Active)
    {
        m_BattingPowerups[_Index].SetActive(_Active);
    }

    public void EnableBowlingPowerup(int _Index, bool _Active)
    {
        m_BowlingPowerups[_Index].SetActive(_Active);
    }

    //button clck

    public void OnLoftToggle()
    {
    }

    /// <summary>
    /// Hides the hand tutorial camera and opens the pause popup, which Update and the score methods
    /// check in PopUpList. It also lowers the controller's audio to a quarter volume.
    /// </summary>
    public void OnPauseButtonClick()
    {
        BatsManHandTutorial.Instance.cam.gameObject.SetActive(false);
        PopUpManager.instance.CreatePopUp(PopUpBase.ePOPUPTYPE.PAUSE_MENU, string.Empty, string.Empty, null, null);
        InGamecontroller.SharedInstance.GetComponent<AudioSource>().volume = 0.25f;
    }
    /// <summary>
    /// Turning the toggle on hides its graphic, puts the batsman in RUN and clears toggleRunButton.
    /// Turning it off restores the graphic, sends CANCEL_RUN and sets toggleRunButton again.
    /// </summary>
    public void OnRunToggle()
    {
        if (m_runToggle.isOn == true)
        {
            // The body is turned only while the player bats, the batsman is at the crease end line
            // and the "BatsMan@Runner" animation is between 85% and 100% through. It faces 180
            // degrees when tempcountrun is 1, and 270 otherwise.
            if (InGamecontroller.SharedInstance.isPlayerBatting == true)
            {
                if (InGamecontroller.SharedInstance.tempcountrun == 1)
                {
                    if (BatsmanScript.SharedInstance.isBatsmanAtCreaseEndLine == true)
                    {
                        if (BatsmanScript.SharedInstance.Player.GetCurrentAnimatorStateInfo(0).IsName("BatsMan@Runner") == true)
                        {
                            if (BatsmanScript.SharedInstance.Player.GetCurrentAnimatorStateInfo(0).normalizedTime > 0.85f && BatsmanScript.SharedInstance.Player.GetCurrentAnimatorStateInfo(0).normalizedTime < 1f)
                            {
                                BatsmanScript.SharedInstance.PlayerBody.eulerAngles = new Vector3(0, 180f, 0);
                            }
                        }
                    }
                }
                else
                {
                    if (BatsmanScript.SharedInstance.isBatsmanAtCreaseEndLine == true)
                    {
                        if (BatsmanScript.SharedInstance.Player.GetCurrentAnimatorStateInfo(0).IsName("BatsMan@Runner") == true)
                        {
                            if (BatsmanScript.SharedInstance.Player.GetCurrentAnimatorStateInfo(0).normalizedTime > 0.85f && BatsmanScript.SharedInstance.Player.GetCurrentAnimatorStateInfo(0).normalizedTime < 1f)
                            {
                                BatsmanScript.SharedInstance.PlayerBody.eulerAngles = new Vector3(0, 270.0f, 0);
                            }
                        }
                    }
                }
            }
            m_runToggle.targetGraphic.enabled = false;
            BatsmanScript.SharedInstance.setCurrentStateTo(BATSMAN_STATES.RUN);
            InGamecontroller.SharedInstance.toggleRunButton = false;
        }
        else
        {
            m_runToggle.targetGraphic.enabled = true;
            BatsmanScript.SharedInstance.setCurrentStateTo(BATSMAN_STATES.CANCEL_RUN);
            InGamecontroller.SharedInstance.toggleRunButton = true;
        }
    }
    /// <summary>
    /// Copies the toggle's state into the controller's left-side flag. The toggle graphic is hidden
    /// when the bowler is left-side and shown when not.
    /// </summary>
    public void OnBowlingSideToggle()
    {
        if (InGamecontroller.SharedInstance != null)
        {
            InGamecontroller.SharedInstance.isLeftSideBowler = (m_BowlingSideButton.GetComponent<Toggle>().isOn == true) ? true : false;
        }

        m_bowlingSideToggle.GetComponent<Toggle>().targetGraphic.enabled = (InGamecontroller.SharedInstance.isLeftSideBowler == true ? false : true);
    }

    /// <summary>
    /// FieldingPositions.Length / 2 is used as the number of field sets. With a length of 10, the
    /// indices are 0 to 4, and stepping left from 0 wraps to 4. The fielders are respawned and the
    /// label updated after each step.
    /// </summary>
    public void OnFieldingLeftButton()
    {
        InGamecontroller.SharedInstance.FieldingIndex--;
        if (InGamecontroller.SharedInstance.FieldingIndex < 0)
        {
            InGamecontroller.SharedInstance.FieldingIndex = InGamecontroller.SharedInstance.FieldingPositions.Length / 2 - 1;
        }

        InGamecontroller.SharedInstance.spawnFielders();
        m_fieldingType.text = InGamecontroller.SharedInstance.FieldingType[InGamecontroller.SharedInstance.FieldingIndex];
    }

    /// <summary>
    /// Stepping right past the last field set wraps back to 0. The fielders are respawned and the
    /// label updated, as in the left button.
    /// </summary>
    public void OnFieldingRightButton()
    {
        InGamecontroller.SharedInstance.FieldingIndex++;
        if (InGamecontroller.SharedInstance.FieldingIndex >= InGamecontroller.SharedInstance.FieldingPositions.Length / 2)
        {
            InGamecontroller.SharedInstance.FieldingIndex = 0;
        }
        InGamecontroller.SharedInstance.spawnFielders();
        m_fieldingType.text = InGamecontroller.SharedInstance.FieldingType[InGamecontroller.SharedInstance.FieldingIndex];
    }

    /// <summary>
    /// Works only while isSelectPowerUp is set, and clears it first, so one power-up is used per
    /// selection window. The list is walked backwards so RemoveAt removes every matching entry
    /// without skipping any.
    /// </summary>
    public void OnBattingPowerupBtnClick(int _Index)
    {
        if (InGamecontroller.SharedInstance.isSelectPowerUp == true)
        {
            InGamecontroller.SharedInstance.isSelectPowerUp = false;
            InGamecontroller.SharedInstance.enableStorePower((STORE)_Index);
            for (int i = Store.SharedInstance.StoreBattingUnLockList.Count - 1; i >= 0; i--)
            {
                if ((int)Store.SharedInstance.StoreBattingUnLockList[i] == _Index)
                {
                    Store.SharedInstance.StoreBattingUnLockList.RemoveAt(i);
                }
            }
            GachaPowerUps.Instance.UsedPower = _Index;
            GachaPowerUps.Instance.RemovePowerUps();
            EnableBattingPowerup(_Index, false);
        }
    }

    /// <summary>
    /// Same flow against the bowling unlock list, but with shifted indices: with _Index 5,
    /// UsedPower becomes 4 and bowling button 1 is hidden.
    /// </summary>
    public void OnBowlingPowerupBtnClick(int _Index)
    {
        if (InGamecontroller.SharedInstance.isSelectPowerUp == true)
        {
            InGamecontroller.SharedInstance.isSelectPowerUp = false;
            InGamecontroller.SharedInstance.enableStorePower((STORE)_Index);
            for (int i = Store.SharedInstance.StoreBowlingUnLockList.Count - 1; i >= 0; i--)
            {
                if ((int)Store.SharedInstance.StoreBowlingUnLockList[i] == _Index)
                {
                    Store.SharedInstance.StoreBowlingUnLockList.RemoveAt(i);
                }
            }
            GachaPowerUps.Instance.UsedPower = _Index - 1;
            GachaPowerUps.Instance.RemovePowerUps();
            EnableBowlingPowerup(_Index - 4, false);
        }
    }

    /// <summary>
    /// Forwards the button press to the batsman, which handles position changes.
    /// </summary>
    public void BattingPosLeftBtnClick()
    {
        BatsmanScript.SharedInstance.BattingPosLeftBtnClick();
    }

    public void BattingPosRightBtnClick()
    {
        BatsmanScript.SharedInstance.BattingPosRightBtnClick();
    }

    public void OnClick_Greedy()
    {
    }
}
