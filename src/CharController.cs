using UnityEngine;

/// <summary>
/// Движение рыцаря от экранных кнопок: пока кнопка держится, задано направление.
/// </summary>
public class CharController : MonoBehaviour {

	public float speed = 2f;         // скорость рыцаря
	public float playerSpeed = 1f;   // множитель, 1.5 под зельем скорости
	public float directionInput;     // по горизонтали
	public float directionInput1;    // по вертикали

	void FixedUpdate () {
		GetComponent<Rigidbody2D> ().velocity = new Vector2 (directionInput, directionInput1) * (speed * playerSpeed);
	}
}
