/*
 * Pans the main camera each frame by the Horizontal and Vertical input axes, scaled to one third.
 */
using UnityEngine;

public class MoveCam : MonoBehaviour
{
	/// <summary>
	/// Updates this instance.
	/// </summary>
	void Update()
	{
		float newHorizontal = Input.GetAxis("Horizontal");
		float newVertical = Input.GetAxis("Vertical");

		// Skipped when no main camera exists; a full axis value of 1 moves it about 0.33 units per
		// frame.
		if(Camera.main != null)
			Camera.main.transform.Translate(new Vector3(newHorizontal / 3.0f, newVertical / 3.0f, 0));
	}
}
