using UnityEngine;
using UnityEngine.SceneManagement;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
using UnityEngine.UI;

/// <summary>
/// Test player moved by the keyboard or joystick axes through its Rigidbody2D.
/// </summary>
public class PlayerScript : MonoBehaviour {

	private Vector2 movement; // вектор движения объекта

	// Variable Speed can be edited through Inspector (public)
	public Vector2 speed = new Vector2(50, 50);

	public string nameLevel2; // переменная, хранящая какой уровень следует запустить после прохождения уровня

	// Update runs before every frame
	void Update () {
		// Left - right movement
		float inputX = Input.GetAxis("Horizontal"); // двигается по горизонтали
		// Vertical - top down movement
		float inputY = Input.GetAxis("Vertical"); // двигается по вертикали

		// Add velocity to object
		movement = new Vector2(
			speed.x * inputX,
			speed.y * inputY);

	}
	// FixedUpdate runs before every physics calc - every time it runs it sets the movement velocity on the rigidbody
	void FixedUpdate (){
		// Velocity is applied in the physics step using the value computed in Update; it is
		// overwritten every step, so input 0 stops the player at once.
		GetComponent<Rigidbody2D> ().velocity = movement;
	}
		
	private void OnDestroy(){

	}
}
