using UnityEngine;

/// <summary>
/// On main_camera_paraglider: follows its target at offset, smoothly while smoothing is on and
/// rigidly while GamePlay_Script.camera_paragliding has turned it off.
/// </summary>
public class Paraglider_Camera : MonoBehaviour {

	public Transform target;
	public Vector3 offset;
	public float smoothing = 5.0f;
	public bool smooth = true;

	void Update () {
		if (smooth) {
			transform.position = Vector3.Lerp (transform.position, target.position + offset, smoothing * Time.deltaTime);
		} else {
			transform.position = target.position + offset;
		}
	}

	void Change_Camera_Smooth_off () { smooth = false; }
	void Change_Camera_Smooth_on () { smooth = true; }
}
