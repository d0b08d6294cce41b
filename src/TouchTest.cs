using UnityEngine;

/// <summary>
/// Жесты по экрану для книги меню: проведение влево - вперед, вправо - назад. Книга читает и
/// сбрасывает признаки.
/// </summary>
public class TouchTest : MonoBehaviour {

	public bool prizZestVpered; // жест вперед
	public bool prizZestNazad;  // жест назад
	private Vector2 nachaloZesta;

	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			nachaloZesta = Input.mousePosition;
		}
		if (Input.GetMouseButtonUp (0)) {
			Vector2 sdvig = (Vector2)Input.mousePosition - nachaloZesta;
			// Жест считается, если палец прошел по горизонтали больше восьмой части экрана
			if (Mathf.Abs (sdvig.x) > Screen.width / 8f && Mathf.Abs (sdvig.x) > Mathf.Abs (sdvig.y)) {
				if (sdvig.x < 0) {
					prizZestVpered = true;
				} else {
					prizZestNazad = true;
				}
			}
		}
	}
}
