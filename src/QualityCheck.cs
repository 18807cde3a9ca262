/*
 * Picks a graphics quality level at startup from the GPU name, system memory and screen height,
 * applies it, then moves on to the next scene. QualityCheck.Awake calls QualityLevel.Initialize,
 * which matches the lowercased device name against per-vendor ID tables, sets shader keywords, and
 * stores the level and shader LOD in static fields. Awake then copies that LOD to
 * Shader.globalMaximumLOD and sets more global keywords and values from it. TimeOfDay reads these
 * statics later, so Initialize has to run before it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System;
using RGPlugins;
using DG.Tweening;

public class QualityCheck : MonoBehaviour
{
    void Awake()
    {
        RGPluginsManager.InitializeUtilClasses();
        QualityLevel.Initialize();
        // Initialize must run first, because it fills m_iShaderLODLevel; with the current
        // constants, that value ends up as 110 or 500.
        Shader.globalMaximumLOD = QualityLevel.m_iShaderLODLevel;
        Debug.Log("Quality Level Selected: " + QualityLevel.m_iQualityLevel);
        Debug.Log("Shader LOD Selected: " + Shader.globalMaximumLOD);

        // With the current constants, only the 500 LOD reaches this threshold and turns box
        // projection on.
        if (Shader.globalMaximumLOD >= 400)
        {
            Shader.DisableKeyword("_BOX_PROJ_OFF");
            Shader.EnableKeyword("_BOX_PROJ_ON");
        }
        else
        {
            Shader.DisableKeyword("_BOX_PROJ_ON");
            Shader.EnableKeyword("_BOX_PROJ_OFF");
        }
        // Levels 0 to 3 get per-object tone mapping, and levels 4 and 5 turn it off.
        if (QualityLevel.m_iQualityLevel < (int)QualityLevel.EQuality.EHighLOD_LowPP)
        {
            Shader.DisableKeyword("PER_OBJECT_TONE_MAPPING_OFF");
            Shader.EnableKeyword("PER_OBJECT_TONE_MAPPING_ON");
        }
        else
        {
            Shader.DisableKeyword("PER_OBJECT_TONE_MAPPING_ON");
            Shader.EnableKeyword("PER_OBJECT_TONE_MAPPING_OFF");
        }

        // Blob shadows are fully opaque only below the high LOD, which means when the shader LOD
        // is 110.
        if (Shader.globalMaximumLOD < QualityLevel.m_iShaderHighLOD)
        {
            Shader.SetGlobalFloat("_BlobShadowOpacity", 1.0f);
        }
        else
        {
            Shader.SetGlobalFloat("_BlobShadowOpacity", 0.0f);
        }

        Application.targetFrameRate = 30;

        ResolutionManager.SetLowResolution();
        // The scene load waits for the end of the current frame instead of running inside Awake.
        StartCoroutine(GoToNextScene());
    }

    public IEnumerator GoToNextScene()
    {
        yield return new WaitForEndOfFrame();
        Application.LoadLevel("MarshMallow");
        yield break;
    }

    void OnDestroy()
    {
    }
    void OnDisable()
    {
    }
}

/// <summary>
/// Holds the chosen quality level and shader LOD as statics; the three lower LOD constants share
/// the value 110.
/// </summary>
public class QualityLevel
{
    public const int m_iShaderLowestLOD = 110;
    public const int m_iShaderLowLOD = 110;
    public const int m_iShaderMedLOD = 110;
    public const int m_iShaderHighLOD = 500;
    public const int m_iShaderUltraLOD = 600;

    /// <summary>
    /// Values 0 to 5 are the levels stored in the vendor tables and in m_iQualityLevel. Their order
    /// does not follow LOD: ELowLOD_LowPP (2) comes after EMedLOD_NoPP (1).
    /// </summary>
    public enum EQuality
    {
        ELowLOD = 0,
        EMedLOD_NoPP,
        ELowLOD_LowPP,
        EMedLOD_LowPP,
        EHighLOD_LowPP,
        EHighLOD_HighPP,
    }
    public static bool ForceHighQuality = false;
    private static bool m_bIsMali = false;
    private static bool m_bIsTegra = false;

    //array of IDs and Quality based on observation experience
    private static int[] m_adrenoID = new int[] { 		200, 205, 220, 225, 	302, 305, 306, 320, 330, 	405, 420, 430 };
    /// <summary>
    /// Each quality array runs parallel to the ID array before it, so entry j is the level for ID
    /// j. Both arrays need the same length, and the IDs must stay ascending for GetIndex's search.
    /// </summary>
    private static int[] m_adrenoQuality = new int[] { 	0, 0, 0, 0, 				0, 0, 0, 3, 4,				2, 4, 5 };
    private static int[] m_maliID = new int[] { 			400, 450, 				610, 628, 710, 720,			759, 760, 860, 880 };
    private static int[] m_maliQuality = new int[] { 		0, 0, 					0, 3, 3, 3,					4, 4, 3, 5	};
    private static int[] m_powerVRID = new int[] { 		520, 530, 531, 535, 	540, 543, 544, 545, 554,	600	};
    private static int[] m_powerVRQuality = new int[] { 0, 0, 0, 0, 			0, 2, 2, 4, 4,				4	};

    private static int[] m_tegraVRID = new int[] { 		2, 3, 4 };
    private static int[] m_tegraQuality = new int[] { 	0, 0, 1 };

    public static int m_iQualityLevel = 5;
    public static int m_iShaderLODLevel = m_iShaderHighLOD;
    /// <summary>
    /// Takes the first run of digits in the name and returns the index of the first ID that is
    /// equal or greater; if every ID is smaller, it returns the last index. For example, "adreno
    /// (tm) 330" gives index 8, which is quality 4, and "adreno 540" maps to index 11. A name with
    /// no digits returns 0.
    /// </summary>
    private static int GetIndex(string a_name, int[] a_id)
    {
        Regex nmbrRgx = new Regex(@"\d+");
        var matches = nmbrRgx.Matches(a_name);

        foreach (Match i in matches)
        {
            string sNumber = i.Groups[0].ToString();
            int findID = -1;
            try
            {
                // If the number does not fit in an int, findID stays -1, which matches the first
                // ID and gives index 0.
                findID = int.Parse(sNumber);
            }
            catch
            {
            }

            // Either this loop or the check after it returns, so only the first number in the name
            // is ever examined.
            for (int j = 0; j < a_id.Length; j++)
            {
                if (a_id[j] >= findID)
                {
                    return j;
                }
            }

            //if it is larger, must take end of list
            if (a_id[a_id.Length - 1] < findID)
            {
                return a_id.Length - 1;
            }
        }
        return 0;
    }
    private static int GetQualityLevel(string a_name, int[] a_id, int[] a_rate)
    {
        int index = GetIndex(a_name, a_id);
        return a_rate[index];
    }
    /// <summary>
    /// The checks run in order, so a name containing several vendor strings uses the first match.
    /// The Mali and Tegra flags are reset here and set only for their vendor, for Initialize to
    /// read. Unknown vendors get level 0 and Intel gets a fixed 4.
    /// </summary>
    private static int GetQualityLevel(string a_name)
    {
        m_bIsMali = false;
        m_bIsTegra = false;
        if (a_name.Contains("adreno"))
        {
            return GetQualityLevel(a_name, m_adrenoID, m_adrenoQuality);
        }
        else if (a_name.Contains("sgx"))
        {
            return GetQualityLevel(a_name, m_powerVRID, m_powerVRQuality);
        }
        else if (a_name.Contains("mali"))
        {
            m_bIsMali = true;
            return GetQualityLevel(a_name, m_maliID, m_maliQuality);
        }
        else if (a_name.Contains("tegra"))
        {
            m_bIsTegra = true;
            return GetQualityLevel(a_name, m_tegraVRID, m_tegraQuality);
        }
        else if (a_name.Contains("intel"))
        {
            return 4;
        }
        return 0;
    }
    public static void Initialize()
    {
        int gpuInfo = 0;

        gpuInfo = GetQualityLevel(SystemInfo.graphicsDeviceName.ToLower());
        {
            if (gpuInfo < 1)
            {
                QualitySettings.softVegetation = false;
                Shader.DisableKeyword("HIGH_QUALITY");
                Shader.EnableKeyword("LOW_QUALITY");
            }
            else
            {
                QualitySettings.softVegetation = true;
                Shader.EnableKeyword("HIGH_QUALITY");
                Shader.DisableKeyword("LOW_QUALITY");
                Shader.SetGlobalFloat("ShadowIntensityMult", 1.0f);
            }
            if (m_bIsMali)
            {
                Shader.EnableKeyword("SELF_SHADOW_OFF");
                Shader.DisableKeyword("SELF_SHADOW_ON");
            }
            else
            {
                Shader.DisableKeyword("SELF_SHADOW_OFF");
                Shader.EnableKeyword("SELF_SHADOW_ON");
            }
            // Without stencil support, soft vegetation is turned off even on higher tiers.
            if (SystemInfo.supportsStencil > 0)
            {
                Shader.EnableKeyword("STENCIL_SUPPORTED");
            }
            else
            {
                QualitySettings.softVegetation = false;
                Shader.DisableKeyword("STENCIL_SUPPORTED");
            }

            // A Tegra device with more than 1500 MB of memory is raised to level 5, whatever its
            // table entry says.
            if (m_bIsTegra)
            {
                if (SystemInfo.systemMemorySize > 1500)
                {
                    m_iShaderLODLevel = m_iShaderHighLOD;
                    gpuInfo = (int)EQuality.EHighLOD_HighPP;
                }
            }
        }

        // Screens under 700 pixels tall force level 0. AdjustQualitySettings then recomputes the
        // shader LOD set here to 110.
        if (Screen.height < 700)
        {
            gpuInfo = 0;
            m_iShaderLODLevel = 0;
        }

        // This runs last, so it overrides both the Tegra and the screen-height results.
        if (ForceHighQuality)
        {
            gpuInfo = (int)(EQuality.EHighLOD_HighPP);
        }

        m_iQualityLevel = gpuInfo;
        AdjustQualitySettings();
    }

    /// <summary>
    /// Maps the level to a shader LOD, then picks a Unity quality index by memory: over 2100 MB
    /// uses 2, otherwise 1, and level 0 or below always uses 0. For example, level 3 on a 2048 MB
    /// device gives LOD 110 and index 1.
    /// </summary>
    private static void AdjustQualitySettings()
    {
        switch (m_iQualityLevel)
        {
            case (int)EQuality.ELowLOD:
            case (int)EQuality.ELowLOD_LowPP:
                m_iShaderLODLevel = m_iShaderLowestLOD;
                break;

            case (int)EQuality.EMedLOD_NoPP:
            case (int)EQuality.EMedLOD_LowPP:
                m_iShaderLODLevel = m_iShaderLowLOD;
                break;

            case (int)EQuality.EHighLOD_LowPP:
                m_iShaderLODLevel = m_iShaderHighLOD;
                break;

            case (int)EQuality.EHighLOD_HighPP:
                m_iShaderLODLevel = m_iShaderHighLOD;
                break;

            default:
                m_iShaderLODLevel = m_iShaderLowLOD;
                break;
        }

        if (SystemInfo.systemMemorySize > 2100)
        {
            QualitySettings.SetQualityLevel(2);
        }
        else
        {
            QualitySettings.SetQualityLevel(1);
        }
        if (m_iQualityLevel <= 0)
        {
            QualitySettings.SetQualityLevel(0);
        }
    }
}
