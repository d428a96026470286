using System;
using UnityEngine;

 [Serializable]
public class MouseLock : MonoBehaviour
{
	public RotationAxes axes;			// rotation access setter
	public float sensitivityX = 0.5f;	// sensitivity of x-axis rotation tracking
	public float sensitivityY = 0.5f;	// sensitivity of y-axis rotation tracking
	public float minimumX = -360f;		// clamp minimum amount of x-axis rotation
	public float maximumX = 360f;		// clamp maximum amount of x-axis rotation
	public float minimumY = -20f;		// clamp minimum amount of y-axis rotation
	public float maximumY = 20f;		// clamp maximum amount of y-axis rotation
	public float rotationX = 0f;		// keeps track of x-axis rotation
	public float rotationY = 0f;		// keeps track of y-axis rotation
	
	public Quaternion originalRotation;	// original rotation setter
	
	Rect rectRotate;	
	
	void Update()
	{
		
		 // Rotation needs a touch inside rectRotate and a game that is neither over nor paused.
		 if(rectRotate.Contains(Input.mousePosition) && Input.GetMouseButton(0) && Input.touchCount > 0 && !GamePlay.isGameOver && !GamePlay.isPause)
		 {
				 if (axes == RotationAxes.MouseXAndY)
				{
					// read the value of rotation tracked by mouse, the multiply it by speed to determine amount to be moved then clamp the amount
					rotationX += Input.GetTouch(0).deltaPosition.x * sensitivityX;
					rotationY += Input.GetTouch(0).deltaPosition.y * sensitivityY;
					
					// ClampAngle wraps by 360 once, then clamps to the limits.
					rotationX = ClampAngle (rotationX, minimumX, maximumX);
					rotationY = ClampAngle (rotationY, minimumY, maximumY);
					
					// perform rotation along x and y axis
					Quaternion xQuaternion = Quaternion.AngleAxis (rotationX, Vector3.up);
					// Rotating rotationY about -right equals rotating -rotationY about right, as
					// in the MouseY branch, so both branches pitch the same way.
					Quaternion yQuaternion = Quaternion.AngleAxis (rotationY, -Vector3.right);
					// Yaw is applied first, so pitch turns about the already-yawed axis.
					transform.localRotation = originalRotation * xQuaternion * yQuaternion;
				}
				else if (axes == RotationAxes.MouseX)
				{
					rotationX += Input.GetTouch(0).deltaPosition.x * sensitivityX;
					rotationX = ClampAngle (rotationX, minimumX, maximumX);
					
					Quaternion xQuaternion = Quaternion.AngleAxis (rotationX, Vector3.up);
					transform.localRotation = originalRotation * xQuaternion;
				}
				else
				{
					rotationY += Input.GetTouch(0).deltaPosition.y * sensitivityY;
					rotationY = ClampAngle (rotationY, minimumY, maximumY);
					
					Quaternion yQuaternion = Quaternion.AngleAxis ( -rotationY, Vector3.right);
					transform.localRotation =  originalRotation * yQuaternion;
				}
		 }
	}
	
	
	void Start()
	{
		// This stops physics from rotating the body while rotation is set directly.
		if (GetComponent<Rigidbody>())
			GetComponent<Rigidbody>().freezeRotation = true;
		// All touch rotation is an offset from this pose, captured once.
		originalRotation = transform.localRotation;
		// Covers all but the right 15% of the screen (1632 of 1920 px). It is computed only once.
		rectRotate = new Rect( 0 , 0 , Screen.width - Screen.width*0.15f  , Screen.height);
	}
	
	 
	/// <summary>
	/// Wraps only once, e.g. -370 becomes -10 before clamping.
	/// </summary>
	public virtual float ClampAngle( float angle , float min , float max)
	{
		if (angle < -360f)
			angle += 360f;
		if (angle > 360f)
			angle -= 360f;
		return Mathf.Clamp (angle, min, max);
	}
}
