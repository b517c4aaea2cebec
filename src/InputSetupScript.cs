/*
 * Calibrates tilt input. CallibrateInput hides the button's first child and shows its second as a
 * countdown, which drops by one each second. After three seconds the resting Input.acceleration.x
 * is recorded, the controls are shown, the value is sent to AircraftPropeller and this object is
 * deactivated.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class InputSetupScript : MonoBehaviour
{
	
	public GameObject controls;
	float initialAccelVal;
	Text timerText;
	
	void Start() 
	{
		controls.SetActive(false);
	}
	
	public void CallibrateInput(Transform button)
	{

		button.GetChild(0).gameObject.SetActive(false);
		GameObject txt = button.GetChild(1).gameObject;
		txt.SetActive(true);
		timerText = txt.GetComponent<Text>();
		
		StartCoroutine(TimerText(1));
		StartCoroutine(SetInitialAccelVal(3));
	}
	
	IEnumerator TimerText(float delay)
	{
		yield return new WaitForSeconds(delay);
		// The text must parse as an integer. Deactivating the object at three seconds ends this
		// self-restarting chain.
		timerText.text = (int.Parse(timerText.text)-1) + string.Empty;
		StartCoroutine(TimerText(1));			
	}
	
	IEnumerator SetInitialAccelVal(float delay)
	{
		yield return new WaitForSeconds(delay);
		initialAccelVal = Input.acceleration.x;
		controls.SetActive(true);
		GameObject.Find("AircraftPropeller").SendMessage("SetInitialAccelValue", initialAccelVal);
		this.gameObject.SetActive(false);
	}
}
