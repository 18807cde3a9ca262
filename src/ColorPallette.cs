/*
 * Pairs a game-mode theme value with the Color32 that theme is drawn in.
 */
using UnityEngine;

[System.Serializable]
public class ColorPallette  {

    public Colors m_ColorTheme;
    public Color32 m_Color;
    public enum Colors
    {
        NONE = -1,
        QUICKMATCH = 0,
        TOURNAMENT,
        CHALLENGE,
        SPINTOWIN,
        MAX
    }
}
