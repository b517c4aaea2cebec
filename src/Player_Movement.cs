/*
 * Rotates this object with a finger drag that begins inside DragArea. Update keeps the index of
 * the last touch that began inside the area in TouchINT. While that touch lasts, Update adds the
 * touch's scaled per-frame movement to the local y angle, the x angle, or both, as Move_X_Axis and
 * Move_Y_Axis allow. Update never calls ClampAngle.
 */
using UnityEngine;

public class Player_Movement : MonoBehaviour {
	public float RotationSpeed = 2f;
	public float touchSpeed= 2;
	public float touchXDistance;
	public GameObject target;
	public float MinRotationSpeed = 2f;
	public float CarDecrementSpeed = 10;
	public float MaxRotationSpeed = 500f;
	public Vector2 touchDeltaPosition;
	public Vector2 touchDeltaPositionWindowPercentage; 
	public Vector3 pos;
	public  int GuiBox = 0;
	public int TouchINT;
	public float RotationSpeedFactor;
	
	//Variables
	public float Play_Y_val;
	public float Play_X_val;
	/// <summary>
	/// Screen size is read in Start, and touch y counts from the bottom. At a height of 1000 px the
	/// area spans y 200 to about 806.
	/// </summary>
	Rect DragArea;
	public GameObject GUIButton;
	
	
	public bool TouchRotateArea = false;
	public bool Move_X_Axis = false;
	public bool Move_Y_Axis = false;
	
	void Start  () 
	{
		target = this.gameObject;
		DragArea = new Rect(0,Screen.height/5,Screen.width,Screen.height/1.65f);
	}
	
	void OnGUI(){
		
	}
	/// <summary>
	/// Clamps an angle around clampAroundAngle and returns it plus 360. With 350, -30, 30 and 0,
	/// delta is 170, the clamp gets -10 and the result is 350. With 200, the clamp gives -30 and
	/// the result is 330.
	/// </summary>
	public static float ClampAngle(float currentValue, float minAngle, float maxAngle, float clampAroundAngle = 0)
	{
		var delta = currentValue - (clampAroundAngle + 180);
		
		while (delta < 0)
			delta += 360;
		
		delta %= 360;
		
		return Mathf.Clamp(delta - 180, minAngle, maxAngle) + 360 + clampAroundAngle;
	}
	void Update () {
		for(int v=0; v<Input.touchCount; v++)
		{
			if(Input.GetTouch(v).phase == TouchPhase.Began)
			{
				
				if(DragArea.Contains (Input.GetTouch(v).position))
				{
					TouchRotateArea = true;
					TouchINT = v; //HOLD VALUE FOR future USE
				}
			}
		}
		// touchCount is tested first, so GetTouch is not called once the remembered index is past
		// the list.
		if(TouchINT >= Input.touchCount || Input.GetTouch (TouchINT).phase == TouchPhase.Ended)
		{
			TouchRotateArea = false;
		}
		if(TouchRotateArea){
			
			// The y delta is negated, so an upward drag lowers the x angle. A timeScale of 0 stops
			// all turning.
			Play_Y_val = Input.GetTouch (TouchINT).deltaPosition.y*-1*RotationSpeedFactor*Time.timeScale;
			Play_X_val = Input.GetTouch (TouchINT).deltaPosition.x*RotationSpeedFactor*Time.timeScale;
			if(Move_X_Axis){
				transform.localEulerAngles = new Vector3(0,transform.localEulerAngles.y+Play_X_val,transform.localEulerAngles.z);
			}
			if(Move_Y_Axis){
				transform.localEulerAngles = new Vector3(transform.localEulerAngles.x+Play_Y_val,transform.localEulerAngles.y,transform.localEulerAngles.z);
			}
		}
		
	}
}
