/*
 * Serializable holder for a toggle's value, selection state and screen rectangle.
 */
using UnityEngine;

[System.Serializable]
public class ToggleAction{
	public string currentValue;
	public bool isSelected = false;
	public Rect position;

}
