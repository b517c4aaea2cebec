using UnityEngine;

/// <summary>
/// On each player: turns it by a horizontal touch drag while enableTouch is true, and moves it
/// forward or back while FPS_Controller_Handler's movement buttons are held, slower when sneaking.
/// </summary>
public class RotatePlayer : MonoBehaviour {

	public bool enableTouch = true;
	public float rotation_speed = 0.2f;
	public float walk_speed = 2.0f;
	public float sneek_speed = 1.0f;
	int direction;
	bool sneeking;

	void Update () {
		if (enableTouch) {
			for (int i = 0; i < Input.touchCount; i++) {
				if (Input.GetTouch (i).phase == TouchPhase.Moved) {
					transform.Rotate (new Vector3 (0, Input.GetTouch (i).deltaPosition.x * rotation_speed, 0));
				}
			}
		}
		if (direction != 0) {
			transform.position = transform.position + transform.forward * direction * (sneeking ? sneek_speed : walk_speed) * Time.deltaTime;
		}
	}

	void forward_movement_pressed () { direction = 1; }
	void forward_movement_released () { direction = 0; }
	void backward_movement_pressed () { direction = -1; }
	void backward_movement_released () { direction = 0; }
	void sneek_Toggle_pressed () { sneeking = true; }
	void sneek_Toggle_released () { sneeking = false; }
}
