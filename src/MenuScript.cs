/*
 * Draws the main menu start button, hidden while either options menu is open. Pressing it hides
 * the options canvas and loads levelName asynchronously. Until the load is done it shows a loading
 * label and a progress bar in place of the button.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class MenuScript : MonoBehaviour {

	private GUISkin skin;
	public string levelName = string.Empty;

	private AsyncOperation async;
	private bool isLoading;
	public	Texture backgroundBar;
	public	Texture lineBar;
	public GameObject buttonOption;
	/// <summary>
	/// Computed once from the screen size, so the bar keeps these dimensions for the life of the
	/// component.
	/// </summary>
	private float loadWidth = Screen.width/1.3f;
	private float loadHeight = Screen.height/30;
	// Use this for initialization
	void Start () {
		skin = Resources.Load("GUISkin") as GUISkin;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	

	//isLoadong - заружается ли в данный момент уровень? _Start () - сама загрузка

		private IEnumerator _Start() //в IEnumerator зашита система загрузки
		{

			async = SceneManager.LoadSceneAsync(levelName); //Асинхронная загрузка
				
				while (!async.isDone)
				{
						yield return null;	//пауза до завершения загрузки
				}

				// Reached only after isDone is true, so the final yield returns at once.
				isLoading = false;
				yield return async;

		}

	void OnGUI () {
		if(!buttonOption.GetComponent<OptionMenu>().prizOption && !buttonOption.GetComponent<OptionMenuRus>().prizOption){
			int buttonWidth = Screen.height/3;
			int buttonHeight = Screen.height/3;
			
			
			GUI.skin =skin;
			// Square button, a third of the screen height on each side, centred horizontally with
			// its centre two thirds down the screen.
			Rect button1 = new Rect(Screen.width/2-(buttonWidth)/2, 2*Screen.height/3-(buttonHeight)/2, buttonWidth, buttonHeight );
			
			if(!isLoading){
				if (GUI.Button(button1, string.Empty))
				{
					buttonOption.GetComponentInParent<Canvas>().enabled = false;
					isLoading = true;
					// The coroutine is started by its name string, which must match _Start
					// exactly.
					StartCoroutine ("_Start"); //Запуск корутины
				}
			}
			// loading picture with progress line 
			else {
				
				
				GUIStyle LoadStyle = new GUIStyle();
				LoadStyle.fontSize = Screen.height/20;
				LoadStyle.alignment = TextAnchor.UpperCenter;
				
				
				GUI.Label(new Rect(Screen.width/2-(loadWidth)/2, 3*Screen.height/4-(loadHeight)/2, loadWidth, loadHeight ), "Loading...", LoadStyle);
				GUI.DrawTexture (new Rect (Screen.width/2-(loadWidth)/2, 4*Screen.height/5+( loadHeight/2), loadWidth, loadHeight), backgroundBar);
				// The bar's width is the load progress times loadWidth. At progress 0.5 on a
				// 1920-pixel-wide screen it is about 738 of 1477 pixels.
				GUI.DrawTexture (new Rect (Screen.width/2-(loadWidth)/2, 4*Screen.height/5+(loadHeight/2), (async.progress)*loadWidth, loadHeight ), lineBar);

				
			}
		}
	}

}
