using UnityEngine;

public class MoveScript : MonoBehaviour {

/// <summary>
/// Класс движения объекта с заданной скоростью и направлением
/// </summary>
	private Vector2 movement;//Скорость в какой-то момент времени
	/// <summary>
	/// Per-axis speed; setting one component to 0 stops motion on that axis.
	/// </summary>
	public Vector2 speed = new Vector2(10f, 10f);//Скорость свободного движения всех объектов
	public Vector2 direction = new Vector2(-1,0);//Основное направление

	/// <summary>
	/// The product is computed every frame, so speed or direction changes take effect on the next
	/// physics step.
	/// </summary>
	void Update () {
//		умножаем компоненты скорости и направления
		movement = new Vector2(speed.x * direction.x, speed.y * direction.y);
	}

	/// <summary>
	/// Velocity is set on the physics step and replaces any velocity from forces or collisions each
	/// time.
	/// </summary>
	void FixedUpdate () {
		// Move the game object
		GetComponent<Rigidbody2D>().velocity = movement;//Скорость, которую мы даём состоит из скорости и направления
	}
}
