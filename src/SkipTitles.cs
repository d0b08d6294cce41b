using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Leaves the credits for the main menu when the skip text is clicked.
/// </summary>
public class SkipTitles : MonoBehaviour {
    /// <summary>
    /// Скрипт, который пропускает титры и переводит на главное меню
    /// </summary>

    // Use this for initialization
    void Start () {

    }//Start

    // Update is called once per frame
    void Update () {

    }//Update

    void OnMouseDown () {//Переход при нажатии на текст 
        // Time is frozen before loading; the credits scene resets timeScale to 1 in
        // TitlesEnd.Start.
        Time.timeScale = 0;
        SceneManager.LoadScene("Menu")	;
    }//OnMouseDown
}//Class - SkipTitles
