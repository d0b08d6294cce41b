using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


/// <summary>
/// Keeps a fire's light and base tied to its animated scale.
/// </summary>
public class OgonGo : MonoBehaviour {

	public Light MyLight;  // источник света от огня
	private float koordY;  // координата по y
	private float nachKoordY = -3.01f; // начальная координата по y



	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Intensity grows in proportion to width, e.g. scale 0.5 gives 5.7.
		MyLight.intensity = (this.transform.localScale.x)*11.4f;  // расчитывается интенсивность света в зависимости от локального размера огня
		// Moves the fire down as it grows to keep its base fixed; scale 0.7 gives -3.01 + 0 + 0.02
		// = -2.99, and 0.5 gives -2.89.
		koordY = nachKoordY + (0.7f - this.transform.localScale.y)/2f + 0.02f;  // расчитывается должная координата y в зависимости от размера огня
		this.transform.position = new Vector3 (this.transform.position.x, koordY, this.transform.position.z);  // координата y устанавливается
	}
}
