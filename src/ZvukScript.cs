using UnityEngine;

/// <summary>
/// Общая часть звуковых помощников сцены: один экземпляр на сцену в Instance, звук - AudioSource
/// того же объекта.
/// </summary>
public class ZvukScript<T> : MonoBehaviour where T : ZvukScript<T> {

	public static T Instance;

	void Awake () {
		Instance = (T)this;
	}

	public void MakeExplosionSound () {
		GetComponent<AudioSource> ().Play ();
	}
}
