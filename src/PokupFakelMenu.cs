/*
 * Draws a purchase button for fakels in the pause menu, shown only when both GameMenu and
 * GameMenuRus report guipuse. Each click or invenFakel request buys one fakel. A buy moves
 * cenaFekel coins out of the player's LutScript into kolFakelov, saves both to PlayerPrefs and
 * copies the count to InventarIkon.koliBonus.
 */
using UnityEngine;

public class PokupFakelMenu : MonoBehaviour {
    public GameObject fakelPlayer;
    public bool invenFakel;
    public int cenaFekel = 50;

    float pokupWidth = Screen.height/3.7f;
    float pokupHeight = Screen.height/3.7f;

    public void OnGUI()
    {
        if (gameObject.GetComponent<GameMenu>().guipuse && gameObject.GetComponent<GameMenuRus>().guipuse)
        {
            GUISkin fakelSkin = Resources.Load("FakelSkin") as GUISkin;
            fakelSkin.button.fontSize = Screen.height / 22;
            // The label text colour is forced to black on every draw of the skin.
            fakelSkin.label.normal.textColor = Color.black;

            GUI.skin = fakelSkin;
            if (GUI.Button(new Rect(Screen.width / 5-pokupWidth/2, 1.5f*Screen.height / 6-pokupHeight/2, pokupWidth, pokupHeight), "  \n      X " + fakelPlayer.gameObject.GetComponent<LutScript>().kolFakelov + "\n\n-" + cenaFekel + "   "))
            {
                fakelZakyp();
            }

        }

        // This is checked outside the pause test, so an inventory request buys even while the menu
        // is hidden; fakelZakyp clears the flag.
        if (invenFakel)
        {
            fakelZakyp();
        }
    }


    private void fakelZakyp()
    {
        if (fakelPlayer.gameObject.GetComponent<LutScript>().kolMonet >= cenaFekel && fakelPlayer.gameObject.GetComponent<LutScript>().kolFakelov < 99)
        {
            fakelPlayer.gameObject.GetComponent<LutScript>().kolFakelov++;
            PlayerPrefs.SetInt("KolvoFakelov", fakelPlayer.gameObject.GetComponent<LutScript>().kolFakelov);
            fakelPlayer.gameObject.GetComponent<LutScript>().kolMonet -= cenaFekel;
            PlayerPrefs.SetInt("KolvoMonet", fakelPlayer.gameObject.GetComponent<LutScript>().kolMonet);
            gameObject.GetComponent<InventarIkon>().koliBonus = fakelPlayer.gameObject.GetComponent<LutScript>().kolFakelov;
        }
        if (invenFakel) { invenFakel = false; }
    }
}
