/*
 * Holds the text fields and the divider image of one row in a group standing table.
 */
using UnityEngine;
using UnityEngine.UI;

public class GroupStandingTeamData : MonoBehaviour
{       
    public Text m_TeamName;
    public Text m_WonStats;
    public Text m_LostStats;
    public Text m_TiedStats;
    public Text m_PointsStats;
    public Image m_WhiteLine;
}
