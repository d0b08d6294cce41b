/*
 * Draws an in-game inventory with Unity's immediate-mode GUI and turns clicks into flags on
 * sibling components. OnGUI picks English or Russian texts and skins from the "tipLanguage"
 * preference, then works as a three-step screen: an open button while both GameMenu and
 * GameMenuRus have guipuse set, an item grid while prizInventar is set, and a detail panel while
 * prizPokup is set. Picking an item fills the shared detail fields and nomerOperacii; the panel's
 * Buy button passes that number to Deistvie, and its Apply button to ApplyFun, which spends one
 * item from the player's LutScript counts and saves the new count to PlayerPrefs. OnGUI relies on
 * the skins that Start loads.
 */
using UnityEngine;
using UnityEngine.UI;

public class InventarIkon : MonoBehaviour {

	/// <summary>
	/// These sizes are computed from Screen.height once, when the component instance is created, so
	/// every width and height scales with screen height alone. For a 1080-pixel-high screen,
	/// pokupWidth is 1080/3.3 ≈ 327 pixels. They are not recomputed if the resolution changes
	/// later.
	/// </summary>
	private float pokupWidth = Screen.height/3.3f;
	private float pokupHeight = Screen.height/3.3f;
	/// <summary>
	/// Size of each item button in the grid, also used as the unit for the title and the labels of
	/// the detail panel.
	/// </summary>
	private float knopWidth = Screen.height/3.5f;
	private float knopHeight = Screen.height/4.48f;
	private float moneyWidth = Screen.height/2.7f;
	private float moneyHeight = Screen.height/3.8f;
	/// <summary>
	/// Size of the grid's Back button; the detail panel's buttons use a width of backWidth/1.2.
	/// </summary>
	private float backWidth = Screen.height/1.9f;
	private float backHeight = Screen.height/8.2f;
	/// <summary>
	/// Size of the detail panel background: for a 1080-pixel-high screen it is 1080 by 720.
	/// </summary>
	private float magWidth = Screen.height/1f;
	private float magHeight = Screen.height/1.5f;

	/// <summary>
	/// Set while the item grid is open. It is set by the open button and cleared by the coin button
	/// and by the grid's Back button.
	/// </summary>
	public bool prizInventar;
	/// <summary>
	/// Background drawn behind the detail panel. Nothing in this class assigns it.
	/// </summary>
	public Texture fonPokup;

	/// <summary>
	/// Set while the detail panel is open; the grid is hidden for as long as it is set.
	/// </summary>
	private bool prizPokup;
	/// <summary>
	/// Whether the chosen item shows an Apply button. It is true only for speed, sturdy armor,
	/// bright torch and fireproof armor.
	/// </summary>
	private bool prizIspolzov;
	/// <summary>
	/// Object whose LutScript holds the item and coin counts and whose HealthScript holds the
	/// health values.
	/// </summary>
	public GameObject invenPlayer;
	/// <summary>
	/// Object whose LifeS4et receives prizZizn after fireproof armor changes the player's health.
	/// </summary>
	public GameObject lifeButton;

	/// <summary>
	/// Each plain skin is used for English and each Rus skin for Russian. skin8 has no Rus variant
	/// and is used in both languages.
	/// </summary>
	private GUISkin skin;
	private GUISkin skin1;
	private GUISkin skin1Rus;
	private GUISkin skin2;
	private GUISkin skin2Rus;
	private GUISkin skin3;
	private GUISkin skin3Rus;
	private GUISkin skin4;
	private GUISkin skin4Rus;
	private GUISkin skin5;
	private GUISkin skin5Rus;
	private GUISkin skin6;
	private GUISkin skin6Rus;
	private GUISkin skin7;
	private GUISkin skin7Rus;
	private GUISkin skin8;
	private GUISkin skin9;
	private GUISkin skin9Rus;

	/// <summary>
	/// Texts of the detail panel. A grid button fills them and the panel's Back button clears them
	/// to empty.
	/// </summary>
	private string nameBonus = string.Empty;
	private string opisanieBonus = string.Empty;
	private string cenaBonus = string.Empty;

	/// <summary>
	/// Colour of the item name in the detail panel. Every grid button sets the same value.
	/// </summary>
	private Color cvetName;

	/// <summary>
	/// Count shown in the panel and on the Apply button. ApplyFun refreshes it after spending an
	/// item.
	/// </summary>
	public int koliBonus;

	/// <summary>
	/// Code of the chosen item: 1 speed, 2 wall torch, 3 sturdy armor, 4 health, 5 bright torch, 6
	/// bomb, 7 fireproof armor. Deistvie also maps 8 to coins.
	/// </summary>
	public int nomerOperacii;

	public void Start () {
		// `as GUISkin` yields null when no such asset is found. The first OnGUI use of that field
		// would then throw.
		skin = Resources.Load ("InventarSkin") as GUISkin;
		skin1 = Resources.Load ("SpeedSkin") as GUISkin;
		skin1Rus = Resources.Load ("SpeedSkinRus") as GUISkin;
		skin2 = Resources.Load ("Fakel2Skin") as GUISkin;
		skin2Rus = Resources.Load ("Fakel2SkinRus") as GUISkin;
		skin3 = Resources.Load ("TazBronaSkin") as GUISkin;
		skin3Rus = Resources.Load ("TazBronaSkinRus") as GUISkin;
		skin4 = Resources.Load ("Zizn2Skin") as GUISkin;
		skin4Rus = Resources.Load ("Zizn2SkinRus") as GUISkin;
		skin5 = Resources.Load ("SvetSkin") as GUISkin;
		skin5Rus = Resources.Load ("SvetSkinRus") as GUISkin;
		skin6 = Resources.Load ("Bomb2Skin") as GUISkin;
		skin6Rus = Resources.Load ("Bomb2SkinRus") as GUISkin;
		skin7 = Resources.Load ("OgonBronaSkin") as GUISkin;
		skin7Rus = Resources.Load ("OgonBronaSkinRus") as GUISkin;
		skin8 = Resources.Load ("Monet2Skin") as GUISkin;
		skin9 = Resources.Load ("GameMenuSkin") as GUISkin;
		skin9Rus = Resources.Load ("GameMenuSkinRus") as GUISkin;
	}
	/// <summary>
	/// Unity can call OnGUI several times per frame, once for each GUI event, and GUI.Button
	/// returns true only on the click event. The three flags therefore carry the screen state from
	/// one call to the next.
	/// </summary>
	public void OnGUI () {
		// A value of 0 selects English; any other value, including a missing key, selects Russian.
		// The two branches repeat the same layout with different texts, skins and a few font
		// sizes, so a layout change has to be made in both.
		if (PlayerPrefs.GetInt ("tipLanguage") == 0) {
			// The open button shows only while both menu components report guipuse.
			if (gameObject.GetComponent<GameMenu> ().guipuse
			    && gameObject.GetComponent<GameMenuRus> ().guipuse) {
				GUI.skin = skin;
				// The button has no text, so the skin's button image is all that shows. Its centre
				// is at 0.84 of the width and 0.75 of the height.
				if (GUI.Button (new Rect (4.2f * Screen.width / 5 - pokupWidth / 2f, 4.5f * Screen.height / 6f - pokupHeight / 2f, pokupWidth, pokupHeight), string.Empty)) {
					prizInventar = true;
					// Clearing both guipuse flags hides this open button while the inventory is in
					// use. Nothing in this class sets them back.
					gameObject.GetComponent<GameMenu> ().guipuse = false;
					gameObject.GetComponent<GameMenuRus> ().guipuse = false;
				}
			}

			// Choosing an item sets prizPokup without clearing prizInventar. The grid hides behind
			// the panel and comes back when the panel's Back clears prizPokup.
			if (prizInventar && !prizPokup) {
				// Font sizes and colours are written into the shared skin asset on every pass. The
				// detail panel uses skin1's label with another size and colour, so each part sets
				// them before it draws.
				skin1.label.fontSize = Screen.height / 7;
				skin1.label.normal.textColor = Color.red;
				skin1.button.fontSize = Screen.height / 22;
				GUI.skin = skin1;
				GUI.Label (new Rect (Screen.width / 2 - knopWidth * 2.5f / 2f, Screen.height / 8f - knopHeight / 2f, knopWidth * 2.5f, knopHeight), "Inventory");

				// VozmozPokup flags hide items that are not available. The wall torch and health
				// buttons have no such check and always show.
				if (gameObject.GetComponent<VozmozPokup> ().moznoSpeed) {
					// Top-row buttons are centred at 1/5, 2/5, 3/5 and 4/5 of the width and at 2/6
					// of the height. On a 1920x1080 screen, knopWidth ≈ 308.6 and knopHeight ≈
					// 241.1, so this button starts at x = 384 − 154.3 ≈ 229.7 and y = 360 − 120.5
					// ≈ 239.5. Screen.width / 5 is integer division.
					if (GUI.Button (new Rect (Screen.width / 5 - knopWidth / 2f, 2 * Screen.height / 6f - knopHeight / 2f, knopWidth, knopHeight), "       X " + invenPlayer.gameObject.GetComponent<LutScript> ().kolSpeed)) {
						nameBonus = "Speed Potion";
						opisanieBonus = "Speed up the knight movement.\n Valid for 20 seconds.";
						koliBonus = invenPlayer.gameObject.GetComponent<LutScript> ().kolSpeed;
						// The price comes from the matching purchase component and is shown with a
						// leading minus sign.
						cenaBonus = "-" + gameObject.GetComponent<PokupSpeedInven> ().cenaSpeed.ToString ();
						cvetName = new Color (51f / 256f, 51f / 256f, 49f / 256f);
						prizIspolzov = true;
						nomerOperacii = 1;
						// Set last. The panel appears from the next OnGUI pass, and the grid
						// disappears with it.
						prizPokup = true;
					}
				}
				skin2.button.fontSize = Screen.height / 22;
				GUI.skin = skin2;
				// Bottom-row buttons are centred at 1/4, 2/4 and 3/4 of the width and at 3.5/6 of
				// the height.
				if (GUI.Button (new Rect (Screen.width / 4 - knopWidth / 2f, 3.5f * Screen.height / 6f - knopHeight / 2f, knopWidth, knopHeight), "       X " + invenPlayer.gameObject.GetComponent<LutScript> ().kolFakelov)) {
					nameBonus = "Wall torch";
					opisanieBonus = "It can be placed on the wall. \n It allows you to view the area.";
					koliBonus = invenPlayer.gameObject.GetComponent<LutScript> ().kolFakelov;
					cenaBonus = "-" + gameObject.GetComponent<PokupFakelMenu> ().cenaFekel.ToString ();
					cvetName = new Color (51f / 256f, 51f / 256f, 49f / 256f);
					// The wall torch cannot be applied from here, so the panel shows only Buy and
					// Back.
					prizIspolzov = false;
					nomerOperacii = 2;
					prizPokup = true;
				}
				skin3.button.fontSize = Screen.height / 22;
				GUI.skin = skin3;
				if (gameObject.GetComponent<VozmozPokup> ().moznoTazBron) {
					if (GUI.Button (new Rect (2 * Screen.width / 5 - knopWidth / 2f, 2 * Screen.height / 6f - knopHeight / 2f, knopWidth, knopHeight), "       X " + invenPlayer.gameObject.GetComponent<LutScript> ().kolTazBron)) {
						nameBonus = "Sturdy armor";
						opisanieBonus = "Adds 5 health units. Removed\n when choosing a fireproof armor.";
						koliBonus = invenPlayer.gameObject.GetComponent<LutScript> ().kolTazBron;
						cenaBonus = "-" + gameObject.GetComponent<PokupTazBronInven> ().cenaTazBron.ToString ();
						cvetName = new Color (51f / 256f, 51f / 256f, 49f / 256f);
						prizIspolzov = true;
						nomerOperacii = 3;
						prizPokup = true;
					}
				}
				skin4.button.fontSize = Screen.height / 22;
				GUI.skin = skin4;
				// The health count is PlayerHp / 2 in integer division, so a PlayerHp of 7 shows
				// as 3.
				if (GUI.Button (new Rect (2 * Screen.width / 4 - knopWidth / 2f, 3.5f * Screen.height / 6f - knopHeight / 2f, knopWidth, knopHeight), "        X " + invenPlayer.gameObject.GetComponent<HealthScript> ().PlayerHp / 2)) {
					nameBonus = "Health";
					opisanieBonus = "Add the number of\n knights lives.";
					koliBonus = invenPlayer.gameObject.GetComponent<HealthScript> ().PlayerHp / 2;
					cenaBonus = "-" + gameObject.GetComponent<PokupZiznMenu> ().cenaZizn.ToString ();
					cvetName = new Color (51f / 256f, 51f / 256f, 49f / 256f);
					prizIspolzov = false;
					nomerOperacii = 4;
					prizPokup = true;
				}
				skin5.button.fontSize = Screen.height / 22;
				GUI.skin = skin5;
				if (gameObject.GetComponent<VozmozPokup> ().moznoMnogSvet) {
					if (GUI.Button (new Rect (3 * Screen.width / 5 - knopWidth / 2f, 2 * Screen.height / 6f - knopHeight / 2f, knopWidth, knopHeight), "       X " + invenPlayer.gameObject.GetComponent<LutScript> ().kolSvet)) {
						nameBonus = "Bright torch";
						opisanieBonus = "Increases the radius of light.\n Valid for 30 seconds.";
						koliBonus = invenPlayer.gameObject.GetComponent<LutScript> ().kolSvet;
						cenaBonus = "-" + gameObject.GetComponent<PokupSvetInven> ().cenaSvet.ToString ();
						cvetName = new Color (51f / 256f, 51f / 256f, 49f / 256f);
						prizIspolzov = true;
						nomerOperacii = 5;
						prizPokup = true;
					}
				}
				skin6.button.fontSize = Screen.height / 22;
				GUI.skin = skin6;
				if (gameObject.GetComponent<VozmozPokup> ().moznoBoomb) {
					if (GUI.Button (new Rect (3 * Screen.width / 4 - knopWidth / 2f, 3.5f * Screen.height / 6f - knopHeight / 2f, knopWidth, knopHeight), "       X " + invenPlayer.gameObject.GetComponent<LutScript> ().kolBomb)) {
						nameBonus = "Bomb";
						opisanieBonus = "To detonation \n the old walls.";
						koliBonus = invenPlayer.gameObject.GetComponent<LutScript> ().kolBomb;
						cenaBonus = "-" + gameObject.GetComponent<PokupBombMenu> ().cenaBomb.ToString ();
						cvetName = new Color (51f / 256f, 51f / 256f, 49f / 256f);
						prizIspolzov = false;
						nomerOperacii = 6;
						prizPokup = true;
					}
				}
				skin7.button.fontSize = Screen.height / 22;
				GUI.skin = skin7;
				if (gameObject.GetComponent<VozmozPokup> ().moznoOgonBron) {
					if (GUI.Button (new Rect (4 * Screen.width / 5 - knopWidth / 2f, 2 * Screen.height / 6f - knopHeight / 2f, knopWidth, knopHeight), "       X " + invenPlayer.gameObject.GetComponent<LutScript> ().kolOgonBron)) {
						nameBonus = "Fireproof armor";
						opisanieBonus = "Reduce fire damage. Removed by\nchoosing Sturdy armor or worn out.";
						koliBonus = invenPlayer.gameObject.GetComponent<LutScript> ().kolOgonBron;
						cenaBonus = "-" + gameObject.GetComponent<PokupOgonBronInven> ().cenaOgonBron.ToString ();
						cvetName = new Color (51f / 256f, 51f / 256f, 49f / 256f);
						prizIspolzov = true;
						nomerOperacii = 7;
						prizPokup = true;
					}
				}
				// The coin button uses its own smaller font. Its centre is at width/1.15, about
				// 0.87 of the width.
				skin8.button.fontSize = Screen.height / 32;
				GUI.skin = skin8;
				if (GUI.Button (new Rect (Screen.width / 1.15f - moneyWidth / 2f, 4.25f * Screen.height / 5 - moneyHeight / 2f, moneyWidth, moneyHeight), "              X " + invenPlayer.gameObject.GetComponent<LutScript> ().kolMonet)) {
					// Coins skip the detail panel. The request goes straight to PokupMonetMenu and
					// the inventory closes at once.
					gameObject.GetComponent<PokupMonetMenu> ().invenMonet = true;
					prizInventar = false;
				}
				skin9.button.fontSize = Screen.height / 15;
				GUI.skin = skin9;
				// Back only closes the grid and leaves the guipuse flags as they are.
				if (GUI.Button (new Rect (Screen.width / 2 - backWidth / 2f, 4.45f * Screen.height / 5 - backHeight / 2f, backWidth, backHeight), "Back")) {
					prizInventar = false;
				}
			}
			// The panel depends only on prizPokup. It is drawn even after prizInventar is cleared.
			if (prizPokup) {
				// The background is centred horizontally, with its centre at height/2.7.
				GUI.DrawTexture (new Rect (Screen.width / 2f - magWidth / 2f, Screen.height / 2.7f - magHeight / 2f, magWidth, magHeight), fonPokup);

				// The name colour replaces the red that the grid set on this same skin.
				skin1.label.normal.textColor = cvetName;
				skin1.label.fontSize = Screen.height / 9;
				GUI.skin = skin1;
				GUI.Label (new Rect (Screen.width / 2 - 3 * knopWidth / 2f, Screen.height / 6f - 1 * knopHeight / 2f, knopWidth * 3f, knopHeight), nameBonus);
		
				skin3.label.fontSize = Screen.height / 14;
				skin3.label.normal.textColor = Color.black;
				GUI.skin = skin3;
				GUI.Label (new Rect (Screen.width / 2 - 4 * knopWidth / 2f, 2.5f * Screen.height / 5.5f - (knopHeight * 2) / 2f, knopWidth * 4, knopHeight * 2), opisanieBonus);
				// IMGUI draws each label at the moment it is called. Changing the colour here
				// affects only the quantity label below and leaves the description black.
				skin3.label.normal.textColor = new Color (25f / 256f, 137f / 256f, 81f / 256f);
				GUI.skin = skin3;	
				GUI.Label (new Rect (Screen.width / 2 - 4 * knopWidth / 2f, 3.5f * Screen.height / 5.5f - (knopHeight * 2) / 2f, knopWidth * 4, knopHeight * 2), "Quantity: " + koliBonus);

				skin4.label.fontSize = Screen.height / 22;
				skin4.label.normal.textColor = Color.black;
				GUI.skin = skin4;
				// The price sits at the screen centre, at the same height as the quantity line.
				GUI.Label (new Rect (Screen.width / 2 - 1 * knopWidth / 2f, 3.5f * Screen.height / 5.5f - knopHeight / 2f, knopWidth, knopHeight), cenaBonus);		
				// The coin count moves with the aspect ratio. At 4:3 (1.33) its centre is at
				// 2.96/4 = 0.74 of the width; at 16:9 (1.78) it is at 2.85/4 ≈ 0.71.
				if (Screen.width / (float)Screen.height < 1.7f) {
					GUI.Label (new Rect (2.96f * Screen.width / 4f - 1 * knopWidth / 2f, 3.5f * Screen.height / 5.5f - knopHeight / 2f, knopWidth, knopHeight), "x " + invenPlayer.gameObject.GetComponent<LutScript> ().kolMonet.ToString ());
				} else {
					GUI.Label (new Rect (2.85f * Screen.width / 4f - 1 * knopWidth / 2f, 3.5f * Screen.height / 5.5f - knopHeight / 2f, knopWidth, knopHeight), "x " + invenPlayer.gameObject.GetComponent<LutScript> ().kolMonet.ToString ());
				}
				skin9.button.fontSize = Screen.height / 17;
				GUI.skin = skin9;
				if (GUI.Button (new Rect (1.3f * Screen.width / 4f - (backWidth / 1.2f) / 2f, 4.25f * Screen.height / 5.5f - backHeight / 2f, backWidth / 1.2f, backHeight), "Buy")) {
					// Buy only raises a request flag through Deistvie. No count or coin total
					// changes in this class.
					Deistvie ();
				}
				// Applicable items get Apply in the right slot and Back lower down. Other items
				// get Back in the Apply slot instead.
				if (prizIspolzov) {
					// The count in the label comes from koliBonus, which ApplyFun lowers. The
					// label therefore updates on the next pass.
					if (GUI.Button (new Rect (2.7f * Screen.width / 4f - (backWidth / 1.2f) / 2f, 4.25f * Screen.height / 5.5f - backHeight / 2f, backWidth / 1.2f, backHeight), "Aplly (" + koliBonus.ToString () + ")")) {
						ApplyFun ();
					}
					if (GUI.Button (new Rect (Screen.width / 2 - (backWidth / 1.2f) / 2f, 5f * Screen.height / 5.5f - backHeight / 2f, backWidth / 1.2f, backHeight), "Back")) {
						// Clearing the panel state returns to the grid, because prizInventar is
						// still set.
						prizPokup = false;
						nameBonus = string.Empty;
						opisanieBonus = string.Empty;
						koliBonus = 0;
						cenaBonus = string.Empty;
						prizIspolzov = false;
					}
				} else {
					if (GUI.Button (new Rect (2.7f * Screen.width / 4f - (backWidth / 1.2f) / 2f, 4.25f * Screen.height / 5.5f - backHeight / 2f, backWidth / 1.2f, backHeight), "Back")) {
						prizPokup = false;
						nameBonus = string.Empty;
						opisanieBonus = string.Empty;
						koliBonus = 0;
						cenaBonus = string.Empty;
						prizIspolzov = false;
					}
				}
			}
		} else {
			// This is the Russian branch. It differs from the English one in its skins and texts,
			// a title font of height/9, a name font of height/11, a description font of height/17,
			// the quantity line at 3.6 instead of 3.5 of height/5.5, and a Buy font of height/20.
			if (gameObject.GetComponent<GameMenu> ().guipuse
				&& gameObject.GetComponent<GameMenuRus> ().guipuse) {
				GUI.skin = skin;
				if (GUI.Button (new Rect (4.2f * Screen.width / 5 - pokupWidth / 2f, 4.5f * Screen.height / 6f - pokupHeight / 2f, pokupWidth, pokupHeight), string.Empty)) {
					prizInventar = true;
					gameObject.GetComponent<GameMenu> ().guipuse = false;
					gameObject.GetComponent<GameMenuRus> ().guipuse = false;
				}
			}
			
			if (prizInventar && !prizPokup) {
				skin1Rus.label.fontSize = Screen.height / 9;
				skin1Rus.label.normal.textColor = Color.red;
				skin1Rus.button.fontSize = Screen.height / 22;
				GUI.skin = skin1Rus;
				GUI.Label (new Rect (Screen.width / 2 - knopWidth * 2.5f / 2f, Screen.height / 8f - knopHeight / 2f, knopWidth * 2.5f, knopHeight), "Инвентарь");
				
				if (gameObject.GetComponent<VozmozPokup> ().moznoSpeed) {
					if (GUI.Button (new Rect (Screen.width / 5 - knopWidth / 2f, 2 * Screen.height / 6f - knopHeight / 2f, knopWidth, knopHeight), "       x " + invenPlayer.gameObject.GetComponent<LutScript> ().kolSpeed)) {
						nameBonus = "Зелье Скорости";
						opisanieBonus = "Увеличивает скорость передвижения\nрыцаря. Действует на протяжении\n 20 секунд.";
						koliBonus = invenPlayer.gameObject.GetComponent<LutScript> ().kolSpeed;
						cenaBonus = "-" + gameObject.GetComponent<PokupSpeedInven> ().cenaSpeed.ToString ();
						cvetName = new Color (51f / 256f, 51f / 256f, 49f / 256f);
						prizIspolzov = true;
						nomerOperacii = 1;
						prizPokup = true;
					}
				}
				skin2Rus.button.fontSize = Screen.height / 22;
				GUI.skin = skin2Rus;
				if (GUI.Button (new Rect (Screen.width / 4 - knopWidth / 2f, 3.5f * Screen.height / 6f - knopHeight / 2f, knopWidth, knopHeight), "       x " + invenPlayer.gameObject.GetComponent<LutScript> ().kolFakelov)) {
					nameBonus = "Настенный факел";
					opisanieBonus = "Можно устанавливать на стену.\nПозволяет просматривать\nтерриторию.";
					koliBonus = invenPlayer.gameObject.GetComponent<LutScript> ().kolFakelov;
					cenaBonus = "-" + gameObject.GetComponent<PokupFakelMenu> ().cenaFekel.ToString ();
					cvetName = new Color (51f / 256f, 51f / 256f, 49f / 256f);
					prizIspolzov = false;
					nomerOperacii = 2;
					prizPokup = true;
				}
				skin3Rus.button.fontSize = Screen.height / 22;
				GUI.skin = skin3Rus;
				if (gameObject.GetComponent<VozmozPokup> ().moznoTazBron) {
					if (GUI.Button (new Rect (2 * Screen.width / 5 - knopWidth / 2f, 2 * Screen.height / 6f - knopHeight / 2f, knopWidth, knopHeight), "       x " + invenPlayer.gameObject.GetComponent<LutScript> ().kolTazBron)) {
						nameBonus = "Крепкая броня";
						opisanieBonus = "Добавляет 5 единиц здоровья.\nУбирается при выборе\nогнеупорной брони.";
						koliBonus = invenPlayer.gameObject.GetComponent<LutScript> ().kolTazBron;
						cenaBonus = "-" + gameObject.GetComponent<PokupTazBronInven> ().cenaTazBron.ToString ();
						cvetName = new Color (51f / 256f, 51f / 256f, 49f / 256f);
						prizIspolzov = true;
						nomerOperacii = 3;
						prizPokup = true;
					}
				}
				skin4Rus.button.fontSize = Screen.height / 22;
				GUI.skin = skin4Rus;
				if (GUI.Button (new Rect (2 * Screen.width / 4 - knopWidth / 2f, 3.5f * Screen.height / 6f - knopHeight / 2f, knopWidth, knopHeight), "        x " + invenPlayer.gameObject.GetComponent<HealthScript> ().PlayerHp / 2)) {
					nameBonus = "Жизни";
					opisanieBonus = "Увеличивает число\n жизней рыцаря.";
					koliBonus = invenPlayer.gameObject.GetComponent<HealthScript> ().PlayerHp / 2;
					cenaBonus = "-" + gameObject.GetComponent<PokupZiznMenu> ().cenaZizn.ToString ();
					cvetName = new Color (51f / 256f, 51f / 256f, 49f / 256f);
					prizIspolzov = false;
					nomerOperacii = 4;
					prizPokup = true;
				}
				skin5Rus.button.fontSize = Screen.height / 22;
				GUI.skin = skin5Rus;
				if (gameObject.GetComponent<VozmozPokup> ().moznoMnogSvet) {
					if (GUI.Button (new Rect (3 * Screen.width / 5 - knopWidth / 2f, 2 * Screen.height / 6f - knopHeight / 2f, knopWidth, knopHeight), "       x " + invenPlayer.gameObject.GetComponent<LutScript> ().kolSvet)) {
						nameBonus = "Яркий факел";
						opisanieBonus = "Увеличивает радиус света. \nДействует в течение 30 секунд.";
						koliBonus = invenPlayer.gameObject.GetComponent<LutScript> ().kolSvet;
						cenaBonus = "-" + gameObject.GetComponent<PokupSvetInven> ().cenaSvet.ToString ();
						cvetName = new Color (51f / 256f, 51f / 256f, 49f / 256f);
						prizIspolzov = true;
						nomerOperacii = 5;
						prizPokup = true;
					}
				}
				skin6Rus.button.fontSize = Screen.height / 22;
				GUI.skin = skin6Rus;
				if (gameObject.GetComponent<VozmozPokup> ().moznoBoomb) {
					if (GUI.Button (new Rect (3 * Screen.width / 4 - knopWidth / 2f, 3.5f * Screen.height / 6f - knopHeight / 2f, knopWidth, knopHeight), "       x " + invenPlayer.gameObject.GetComponent<LutScript> ().kolBomb)) {
						nameBonus = "Бомба";
						opisanieBonus = "Предназначена для взрыва \nслабых стен.";
						koliBonus = invenPlayer.gameObject.GetComponent<LutScript> ().kolBomb;
						cenaBonus = "-" + gameObject.GetComponent<PokupBombMenu> ().cenaBomb.ToString ();
						cvetName = new Color (51f / 256f, 51f / 256f, 49f / 256f);
						prizIspolzov = false;
						nomerOperacii = 6;
						prizPokup = true;
					}
				}
				skin7Rus.button.fontSize = Screen.height / 22;
				GUI.skin = skin7Rus;
				if (gameObject.GetComponent<VozmozPokup> ().moznoOgonBron) {
					if (GUI.Button (new Rect (4 * Screen.width / 5 - knopWidth / 2f, 2 * Screen.height / 6f - knopHeight / 2f, knopWidth, knopHeight), "       x " + invenPlayer.gameObject.GetComponent<LutScript> ().kolOgonBron)) {
						nameBonus = "Огнеупорная броня";
						opisanieBonus = "Уменьшает урон от огня.\nУбирается при выборе крепкой брони\nили при износе.";
						koliBonus = invenPlayer.gameObject.GetComponent<LutScript> ().kolOgonBron;
						cenaBonus = "-" + gameObject.GetComponent<PokupOgonBronInven> ().cenaOgonBron.ToString ();
						cvetName = new Color (51f / 256f, 51f / 256f, 49f / 256f);
						prizIspolzov = true;
						nomerOperacii = 7;
						prizPokup = true;
					}
				}
				// The coin button reuses skin8 and the label "X" in both languages.
				skin8.button.fontSize = Screen.height / 32;
				GUI.skin = skin8;
				if (GUI.Button (new Rect (Screen.width / 1.15f - moneyWidth / 2f, 4.25f * Screen.height / 5 - moneyHeight / 2f, moneyWidth, moneyHeight), "              X " + invenPlayer.gameObject.GetComponent<LutScript> ().kolMonet)) {
					gameObject.GetComponent<PokupMonetMenu> ().invenMonet = true;
					prizInventar = false;
				}
				skin9Rus.button.fontSize = Screen.height / 15;
				GUI.skin = skin9Rus;
				if (GUI.Button (new Rect (Screen.width / 2 - backWidth / 2f, 4.45f * Screen.height / 5 - backHeight / 2f, backWidth, backHeight), "Назад")) {
					prizInventar = false;
				}
			}
			// This panel has the same layout as the English one. Only the font sizes and the
			// quantity line's height differ.
			if (prizPokup) {
				GUI.DrawTexture (new Rect (Screen.width / 2f - magWidth / 2f, Screen.height / 2.7f - magHeight / 2f, magWidth, magHeight), fonPokup);
				
				skin1Rus.label.normal.textColor = cvetName;
				skin1Rus.label.fontSize = Screen.height / 11;
				GUI.skin = skin1Rus;
				GUI.Label (new Rect (Screen.width / 2 - 3 * knopWidth / 2f, Screen.height / 6f - 1 * knopHeight / 2f, knopWidth * 3f, knopHeight), nameBonus);
				
				skin3Rus.label.fontSize = Screen.height / 17;
				skin3Rus.label.normal.textColor = Color.black;
				GUI.skin = skin3Rus;
				GUI.Label (new Rect (Screen.width / 2 - 4 * knopWidth / 2f, 2.5f * Screen.height / 5.5f - (knopHeight * 2) / 2f, knopWidth * 4, knopHeight * 2), opisanieBonus);
				skin3Rus.label.normal.textColor = new Color (25f / 256f, 137f / 256f, 81f / 256f);
				GUI.skin = skin3Rus;	
				GUI.Label (new Rect (Screen.width / 2 - 4 * knopWidth / 2f, 3.6f * Screen.height / 5.5f - (knopHeight * 2) / 2f, knopWidth * 4, knopHeight * 2), "Количество: " + koliBonus);
				
				skin4Rus.label.fontSize = Screen.height / 22;
				skin4Rus.label.normal.textColor = Color.black;
				GUI.skin = skin4Rus;
				GUI.Label (new Rect (Screen.width / 2 - 1 * knopWidth / 2f, 3.5f * Screen.height / 5.5f - knopHeight / 2f, knopWidth, knopHeight), cenaBonus);		
				if (Screen.width / (float)Screen.height < 1.7f) {
					GUI.Label (new Rect (2.96f * Screen.width / 4f - 1 * knopWidth / 2f, 3.5f * Screen.height / 5.5f - knopHeight / 2f, knopWidth, knopHeight), "x " + invenPlayer.gameObject.GetComponent<LutScript> ().kolMonet.ToString ());
				} else {
					GUI.Label (new Rect (2.85f * Screen.width / 4f - 1 * knopWidth / 2f, 3.5f * Screen.height / 5.5f - knopHeight / 2f, knopWidth, knopHeight), "x " + invenPlayer.gameObject.GetComponent<LutScript> ().kolMonet.ToString ());
				}
				skin9Rus.button.fontSize = Screen.height / 20;
				GUI.skin = skin9Rus;
				if (GUI.Button (new Rect (1.3f * Screen.width / 4f - (backWidth / 1.2f) / 2f, 4.25f * Screen.height / 5.5f - backHeight / 2f, backWidth / 1.2f, backHeight), "Купить")) {
					Deistvie ();
				}
				if (prizIspolzov) {
					if (GUI.Button (new Rect (2.7f * Screen.width / 4f - (backWidth / 1.2f) / 2f, 4.25f * Screen.height / 5.5f - backHeight / 2f, backWidth / 1.2f, backHeight), "Применить (" + koliBonus.ToString () + ")")) {
						ApplyFun ();
					}
					if (GUI.Button (new Rect (Screen.width / 2 - (backWidth / 1.2f) / 2f, 5f * Screen.height / 5.5f - backHeight / 2f, backWidth / 1.2f, backHeight), "Назад")) {
						prizPokup = false;
						nameBonus = string.Empty;
						opisanieBonus = string.Empty;
						koliBonus = 0;
						cenaBonus = string.Empty;
						prizIspolzov = false;
					}
				} else {
					if (GUI.Button (new Rect (2.7f * Screen.width / 4f - (backWidth / 1.2f) / 2f, 4.25f * Screen.height / 5.5f - backHeight / 2f, backWidth / 1.2f, backHeight), "Назад")) {
						prizPokup = false;
						nameBonus = string.Empty;
						opisanieBonus = string.Empty;
						koliBonus = 0;
						cenaBonus = string.Empty;
						prizIspolzov = false;
					}
				}
			}
		}
	}
	/// <summary>
	/// Converts the chosen item code into a request flag on the matching purchase component. Codes
	/// outside 1 to 8 do nothing, and no counts or coins change here.
	/// </summary>
	private void Deistvie () {
		if (nomerOperacii == 1) {
			gameObject.GetComponent<PokupSpeedInven> ().invenSpeed = true;
		} else if (nomerOperacii == 2) {
			gameObject.GetComponent<PokupFakelMenu> ().invenFakel = true;
		} else if (nomerOperacii == 3) {
			gameObject.GetComponent<PokupTazBronInven> ().invenTazBron = true;
		} else if (nomerOperacii == 4) {
			// Buying health raises invenZizn on PokupZiznMenu. Applying sturdy armor, in ApplyFun,
			// uses the same component.
			gameObject.GetComponent<PokupZiznMenu> ().invenZizn = true;
		} else if (nomerOperacii == 5) {
			gameObject.GetComponent<PokupSvetInven> ().invenSvet = true;
		} else if (nomerOperacii == 6) {
			gameObject.GetComponent<PokupBombMenu> ().invenBomb = true;
		} else if (nomerOperacii == 7) {
			gameObject.GetComponent<PokupOgonBronInven> ().invenOgonBron = true;
		} else if (nomerOperacii == 8) {
			gameObject.GetComponent<PokupMonetMenu> ().invenMonet = true;
		}
	}
	/// <summary>
	/// Spends one item of the chosen kind. Only codes 1, 3, 5 and 7 have an effect, which matches
	/// the items for which prizIspolzov shows an Apply button. When a condition fails, nothing
	/// changes and no count is saved.
	/// </summary>
	public void ApplyFun () {
		if (nomerOperacii == 1) {
			// Refused while the speed effect is already marked active in prizUvelSpeed or when no
			// potions are left. One potion cannot be stacked on another.
			if (!gameObject.GetComponent<PokupSpeedInven> ().prizUvelSpeed
				&& invenPlayer.GetComponent<LutScript> ().kolSpeed > 0) {
				gameObject.GetComponent<PokupSpeedInven> ().prizUvelSpeed = true;
				invenPlayer.gameObject.GetComponent<LutScript> ().kolSpeed--;
				// Refreshing koliBonus keeps the panel and the Apply label in step with the new
				// count.
				koliBonus = invenPlayer.gameObject.GetComponent<LutScript> ().kolSpeed;
				// The count is saved so the inventory keeps it across sessions.
				PlayerPrefs.SetInt ("KolvoSpeed", invenPlayer.gameObject.GetComponent<LutScript> ().kolSpeed);
			}
		} else if (nomerOperacii == 3) {
			// Sturdy armor applies only while the saved "LifeTazBron" is zero or less, that is,
			// while no sturdy-armor health bonus is recorded.
			if (invenPlayer.GetComponent<LutScript> ().kolTazBron > 0
				&& PlayerPrefs.GetInt ("LifeTazBron") <= 0) {
				// The flag goes to PokupZiznMenu, not PokupTazBronInven, so health handling acts
				// on it.
				gameObject.GetComponent<PokupZiznMenu> ().invenZiznTazBron = true;
				invenPlayer.gameObject.GetComponent<LutScript> ().kolTazBron--;
				koliBonus = invenPlayer.gameObject.GetComponent<LutScript> ().kolTazBron;
				PlayerPrefs.SetInt ("KolvoTazBron", invenPlayer.gameObject.GetComponent<LutScript> ().kolTazBron);
				// Zeroing the fireproof armor's durability removes that armor, as the item text
				// says. It also lets fireproof armor pass its own check later.
				PlayerPrefs.SetInt ("ProchnosOgonBron", 0);
			}
		} else if (nomerOperacii == 5) {
			if (!gameObject.GetComponent<PokupSvetInven> ().prizUvelSvet
				&& invenPlayer.GetComponent<LutScript> ().kolSvet > 0) {
				gameObject.GetComponent<PokupSvetInven> ().prizUvelSvet = true;
				invenPlayer.gameObject.GetComponent<LutScript> ().kolSvet--;
				koliBonus = invenPlayer.gameObject.GetComponent<LutScript> ().kolSvet;
				PlayerPrefs.SetInt ("KolvoSvet", invenPlayer.gameObject.GetComponent<LutScript> ().kolSvet);
			}
		} else if (nomerOperacii == 7) {
			// Fireproof armor applies only while the saved durability "ProchnosOgonBron" is zero
			// or less.
			if (invenPlayer.GetComponent<LutScript> ().kolOgonBron > 0
				&& PlayerPrefs.GetInt ("ProchnosOgonBron") <= 0) {
				gameObject.GetComponent<PokupOgonBronInven> ().ispolOgonBron = true;
				invenPlayer.gameObject.GetComponent<LutScript> ().kolOgonBron--;
				koliBonus = invenPlayer.gameObject.GetComponent<LutScript> ().kolOgonBron;
				PlayerPrefs.SetInt ("KolvoOgonBron", invenPlayer.gameObject.GetComponent<LutScript> ().kolOgonBron);
				// The sturdy-armor bonus is removed from both health values. With PlayerHp 9 and
				// LifeTazBron 5, PlayerHp becomes 4; with LifeTazBron 0, nothing changes.
				invenPlayer.gameObject.GetComponent<HealthScript> ().PlayerHp -= PlayerPrefs.GetInt ("LifeTazBron");
				invenPlayer.gameObject.GetComponent<HealthScript> ().hp -= PlayerPrefs.GetInt ("LifeTazBron");
				lifeButton.gameObject.GetComponent<LifeS4et> ().prizZizn = true;
				// The reduced health is saved before the bonus is zeroed. Zeroing "LifeTazBron"
				// first would make both subtractions remove 0.
				PlayerPrefs.SetInt ("LifePerson", invenPlayer.gameObject.GetComponent<HealthScript> ().PlayerHp);
				// With the bonus at zero, sturdy armor passes its own check again later.
				PlayerPrefs.SetInt ("LifeTazBron", 0);
			}
		}
	}
}
