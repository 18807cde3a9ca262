/*
 * Serializable min and max corners that Joystick clamps its graphic within.
 */
using UnityEngine;
using System;

[Serializable]
public class Boundary
{
	public Vector2 min = Vector2.zero;
	public Vector2 max = Vector2.zero;
	
}
