using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Загружает сцену levelName, как только запускается (время при этом может быть остановлено).
/// </summary>
public class LoadLevel : MonoBehaviour {

	public string levelName;

	void Start () {
		SceneManager.LoadScene (levelName);
	}
}
