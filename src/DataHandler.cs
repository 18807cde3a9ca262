/*
 * A ScriptableObject asset, creatable from the Unity Assets menu, that holds inspector-edited
 * lists of game-mode, palette, challenge and country data.
 */
using UnityEngine;
using System.Collections.Generic;

[CreateAssetMenu]
public class DataHandler : ScriptableObject
{
	public List<UIGameModeData>		m_UIGameModeData;
	public List<ColorPallette>		m_ColorPallette;
	public List<UIChallengeData>	m_UIChallengeData;
	public List<CountryInfo>		m_CountryData;
}
