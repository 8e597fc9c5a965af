/*
 * Moves the object toward negative z at a steady 30.5 units per second.
 */
using UnityEngine;

public class KW_Fighter2 : MonoBehaviour {
	
	private Transform trans;
	private float zMovement;
	
	void  Awake(){
	useGUILayout = false;
	trans = transform;
	zMovement = 30.5f;
	}
	
	void Update () {
		Vector3 pos = trans.position;
		// Scaling by deltaTime keeps speed independent of frame rate.
		pos.z -= zMovement * Time.deltaTime;
		trans.position = pos;
	}
}
