/*
 * Picks which axes MouseLock rotates: both, horizontal only or vertical only.
 */
using System;
using UnityEngine;


 [Serializable]
public enum RotationAxes
{
	MouseXAndY,
	MouseX,
	MouseY
}
