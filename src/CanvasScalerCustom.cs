/*
 * Chooses the CanvasScaler match mode from the screen aspect ratio at Awake. Screens wider than
 * 16:9 match width (0) and all others match height (1); for example, 2340x1080 is ≈ 2.17, so it
 * matches width.
 */
using UnityEngine;
using UnityEngine.UI;

public class CanvasScalerCustom : MonoBehaviour
{
#pragma warning disable
    [SerializeField]
    private CanvasScaler m_CanvasScaler;
    [SerializeField]
    private RectTransform m_VeiwRect;

    float BaseAspectRatio = 16 / 9f;
    void Awake()
    {
        Recalculate();
    }

    /// <summary>
    /// These overrides hold until Recalculate runs again.
    /// </summary>
    public void SetMatchWithWidth()
    {
        m_CanvasScaler.matchWidthOrHeight = 0;
    }
    public void SetMatchWithHeight()
    {
        m_CanvasScaler.matchWidthOrHeight = 1;
    }

    public void Recalculate()
    {
        float ar = (float)Screen.width / (float)Screen.height;
        // Exactly 16:9 is not greater, so it matches height.
        if (ar > BaseAspectRatio)
        {
            m_CanvasScaler.matchWidthOrHeight = 0;
        }
        else
        {
            m_CanvasScaler.matchWidthOrHeight = 1;
        }
        Debug.Log("ScreenSizeCanvas: " + Screen.width + "x" + Screen.height);
        Debug.Log("Globals.ScreenRatio => " + ar);

    }
}
