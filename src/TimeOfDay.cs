/*
 * Sets sky, ambient light, sun light, cloud colours and shader LOD from an hour value by blending
 * between keyframes in todParams. Start reads the current system hour into m_fCurrentTime, applies
 * the blend once through UpdateTOD and re-renders the reflection probe. Setting m_TimeOfDay or
 * editing values in the inspector re-renders the probe but does not run the blend again. UpdateTOD
 * writes Shader.globalMaximumLOD using the static QualityLevel values that QualityCheck sets up.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class TimeOfDay : MonoBehaviour {
	/// <summary>
	/// Assigning through this property re-renders the reflection probe; writing m_fCurrentTime
	/// directly, as Start does, does not.
	/// </summary>
	public float m_TimeOfDay																		//current time of day
	{
		get
		{
			return m_fCurrentTime;
		}

		set
		{
			m_fCurrentTime = value;
			RefreshProbe();
		}
	}
	[SerializeField]
	[Range(0f, 23f)]
	private float m_fCurrentTime;
	public Light m_fSunLight;																     //directional light
	public ReflectionProbe m_ReflProbe;														    //reflection probe to refresh each time env changed

	/// <summary>
	/// Each entry is one keyframe, and m_fTimeStart is the hour it applies from. Entries need
	/// ascending start order, because UpdateTOD keeps the last one whose start is below the current
	/// hour.
	/// </summary>
	[System.Serializable]
	public struct TODParams
	{
		public float m_fTimeStart;
		[ColorUsage(true, true, 0f, 8f, 0.125f, 3f)]
		public Color m_cSkyColor;
		public Color m_cEquatorColor;
		public Color m_cGroundColor;
		public float m_fSunAngle;
		public float m_fEquatorAngle;
		public Color m_cSunColor;
		public float m_fSunIntensity;
		public Color m_cHorizonColor;
		public Color m_cZenithColor;
		public float m_fGradientFallOff;
		[ColorUsage(true, true, 0f, 8f, 0.125f, 3f)]
		public Color m_EmissionColor;
		public Color m_cCloudDiffuseColor;
		public Color m_cCloudAmbientColor;
	}
	public List<TODParams> todParams;
	
	void RefreshProbe()
	{
		if(m_ReflProbe != null)
		{
			m_ReflProbe.RenderProbe();
		}
	}

	void Start () 
	{
		if(m_fSunLight == null)
		{
			m_fSunLight = GameObject.Find("Directional Light").GetComponent<Light>();

			// Shadows are turned off only on a light found by name, and only below the high shader
			// LOD; a light assigned in the inspector is left unchanged.
			if(Shader.globalMaximumLOD < QualityLevel.m_iShaderHighLOD)
			{
				m_fSunLight.shadows = LightShadows.None;
			}
		}
		
		//set to current time
		Debug.Log("Current Time: " + DateTime.Now.Hour);
		m_fCurrentTime = DateTime.Now.Hour;

		//Set Correct Environment settings
		UpdateTOD();
		RefreshProbe();
	}

	void OnValidate()
	{
		RefreshProbe();
	}

	/// <summary>
	/// Keeps the last keyframe that starts strictly before the current hour and blends toward the
	/// next one, wrapping to the first after the last. For example, starts 0, 6, 12, 18 at hour 9
	/// give keyframes 1 and 2 with fTime (9-6)/(12-6) = 0.5. At hour 20 the pair is 3 and 0, fTime
	/// is negative, and the clamped Lerps return keyframe 3 as it is. An empty list applies
	/// nothing.
	/// </summary>
	void UpdateTOD()
	{
		if(todParams.Count > 0)
		{
			int nFirstTOD = 0;
			int nSecondTOD = 0;
			//determine params to be used and interpolation rate
			for(int i = 0; i < todParams.Count; ++i)
			{
				if(m_fCurrentTime > todParams[i].m_fTimeStart)
				{
					nFirstTOD = i;
				}
			}
			if(nFirstTOD >= todParams.Count-1)
			{
				nFirstTOD = todParams.Count-1;
				nSecondTOD = 0;
			}
			else
			{
				nSecondTOD = nFirstTOD + 1;
			}

			float fTime = (m_fCurrentTime - todParams[nFirstTOD].m_fTimeStart) / (todParams[nSecondTOD].m_fTimeStart - todParams[nFirstTOD].m_fTimeStart);

			//Interpolate between params
			//Sky
			Color cSkyColor = Color.Lerp(todParams[nFirstTOD].m_cSkyColor, todParams[nSecondTOD].m_cSkyColor, fTime);
			Color cEquatorColor = Color.Lerp(todParams[nFirstTOD].m_cEquatorColor, todParams[nSecondTOD].m_cEquatorColor, fTime);
			Color cGroundColor = Color.Lerp(todParams[nFirstTOD].m_cGroundColor, todParams[nSecondTOD].m_cGroundColor, fTime);
			Color cHorizonColor = Color.Lerp(todParams[nFirstTOD].m_cHorizonColor, todParams[nSecondTOD].m_cHorizonColor, fTime);
			Color cZenithColor = Color.Lerp(todParams[nFirstTOD].m_cZenithColor, todParams[nSecondTOD].m_cZenithColor, fTime);
			float fGradOffset = Mathf.Lerp(todParams[nFirstTOD].m_fGradientFallOff, todParams[nSecondTOD].m_fGradientFallOff, fTime);

			//apply params that needs instant update
			RenderSettings.skybox.SetColor("_HorizonColor", cHorizonColor);
			RenderSettings.skybox.SetColor("_ZenithColor", cZenithColor);
			RenderSettings.skybox.SetFloat("_GradientFallOff", fGradOffset);
			RenderSettings.ambientSkyColor = cSkyColor;
			RenderSettings.ambientEquatorColor = cEquatorColor;
			RenderSettings.ambientGroundColor = cGroundColor;

			//Light
			Color cEmissionColor = Color.Lerp(todParams[nFirstTOD].m_EmissionColor, todParams[nSecondTOD].m_EmissionColor, fTime);
			Shader.SetGlobalColor("_Emission", cEmissionColor);
			// Any red in the emission colour raises a high-LOD device to ultra LOD. Otherwise the
			// LOD goes back to the level QualityLevel chose, which undoes an earlier raise.
			if(cEmissionColor.r > 0.0f)
			{
				if(Shader.globalMaximumLOD >= QualityLevel.m_iShaderHighLOD)
				    Shader.globalMaximumLOD = QualityLevel.m_iShaderUltraLOD;
			}
			else
			{
			    Shader.globalMaximumLOD = QualityLevel.m_iShaderLODLevel;
			}

            //cloud color
            Color cCloudAmbientColor = Color.Lerp(todParams[nFirstTOD].m_cCloudAmbientColor, todParams[nSecondTOD].m_cCloudAmbientColor, fTime);
            Color cCloudDiffuseColor = Color.Lerp(todParams[nFirstTOD].m_cCloudDiffuseColor, todParams[nSecondTOD].m_cCloudDiffuseColor, fTime);
            Shader.SetGlobalColor("_CloudAmbientColor", cCloudAmbientColor);
            Shader.SetGlobalColor("_CloudDiffuseColor", cCloudDiffuseColor);
            // Dividing by 23 maps the 0 to 23 hour range onto 0 to 1.
            Shader.SetGlobalFloat("_CloudOffset", m_TimeOfDay / 23.0f);

			if(m_fSunLight != null)
			{
				float fSunAngle = Mathf.Lerp(todParams[nFirstTOD].m_fSunAngle, todParams[nSecondTOD].m_fSunAngle, fTime);
				float fEquatorAngle = Mathf.Lerp(todParams[nFirstTOD].m_fEquatorAngle, todParams[nSecondTOD].m_fEquatorAngle, fTime);
				// The rotation combines a tilt of fSunAngle degrees about the X axis with a turn
				// of fEquatorAngle degrees about the Y axis.
				m_fSunLight.transform.rotation = Quaternion.AngleAxis(fSunAngle, Vector3.right) * Quaternion.AngleAxis(fEquatorAngle, Vector3.up);
				Color cSunColor = Color.Lerp(todParams[nFirstTOD].m_cSunColor, todParams[nSecondTOD].m_cSunColor, fTime);
				m_fSunLight.color = cSunColor;
				m_fSunLight.intensity = Mathf.Lerp(todParams[nFirstTOD].m_fSunIntensity, todParams[nSecondTOD].m_fSunIntensity, fTime);
			}
		}
	}
}
