/*
 * Ramps input from 0 to 1 at sensitivity per second while the button is held and back to 0 after
 * release; gas or back buttons also set a shared rotate flag from the car's speed.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class RCCUIController : MonoBehaviour ,IPointerDownHandler ,IPointerUpHandler {

	public float input;
	public float sensitivity = 3f;
	private bool pressing;
	public bool gas;
	public bool back;
	/// <summary>
	/// Static, so every instance reads and writes the same flag.
	/// </summary>
	public static bool rotate;
	public void OnPointerDown(PointerEventData eventData){
		pressing = true;
	}



	public void OnPointerUp(PointerEventData eventData){
		pressing = false;
	}
	void Update(){



		if (pressing) {
			input += Time.deltaTime * sensitivity;
			if ((gas && RCCCarControllerV2.speed2 >= -1f) || (back && RCCCarControllerV2.speed2 >= -1f)) {
				print ("Entered....");
				rotate = true;
			} 
		} else {
			input -= Time.deltaTime * sensitivity;
			if ((gas && RCCCarControllerV2.speed2 <= 1f) || (back && RCCCarControllerV2.speed2 <= 1f)) {
				print ("Out....");
				rotate = false;
			} 
		}
		// Clamp to 0–1; with sensitivity 3 a full press takes about a third of a second.
		if (input < 0f)
			input = 0f;

		if (input > 1f)
			input = 1f;
	}
}
