using UnityEngine;
using UnityEngine.SceneManagement;

/*
 * Класс который обрабатывает финальные титры
 */
public class TitlesEnd : MonoBehaviour {

    /// <summary>
    /// Its MoveScript speed is zeroed to stop the scrolling credits.
    /// </summary>
    public GameObject nadpisSBK;//Объкт of Titles чтобы видеть его внутри
    private bool prizEnd = false;//Финальный титр достигнут
    public AudioSource MuzukaGameEnd;//музыка
    /// <summary>
    /// Seconds still shown after the credits stop, counted in scaled time.
    /// </summary>
    private float zaderTime = 5;//Сколько времени после того как показались титры, ещё идет картинка
    void Start () {
		// Restores normal time, since the finale left timeScale at 0.002 and the menu jumps set 0.
		Time.timeScale = 1;
    }//Start

    void OnTriggerEnter2D(){//Если коснулись fin Titlov, то стоим
    	nadpisSBK.GetComponent<MoveScript>().speed.y = 0;
        prizEnd = true;//Достигнут
    }//OnTriggerEnter2D
	
    // Update is called once per frame
    void Update () {
        // A missing key is saved as 1, so music defaults to on.
        if (PlayerPrefs.HasKey("MuzukaMenu")){
            if (PlayerPrefs.GetInt("MuzukaMenu") == 1){
            MuzukaGameEnd.mute = false;
            }else{
            MuzukaGameEnd.mute = true;
            }
        }else{
            PlayerPrefs.SetInt("MuzukaMenu",1);
            MuzukaGameEnd.mute = false;
        }
        if (prizEnd == true){
			if (zaderTime > 0) {
                zaderTime -= Time.deltaTime;
            }else{
				// timeScale is set to 0 before loading the menu, matching SkipTitles.
				Time.timeScale = 0;
				SceneManager.LoadScene("Menu")	;
			}//Если закончилось время
        }//Если финал достигнут
    }//Update
}//Class - TitlesEnd
