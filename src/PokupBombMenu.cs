/*
 * Draws a bomb purchase button in the pause menu and buys one bomb for coins, either on a click or
 * when another component sets invenBomb. A buy spends cenaBomb coins from the player's LutScript
 * and raises its bomb count. It then saves both counts to PlayerPrefs and mirrors the bomb count
 * into InventarIkon.koliBonus.
 */
using UnityEngine;

public class PokupBombMenu : MonoBehaviour {
    public GameObject bombPlayer;
    public bool invenBomb;
    public int cenaBomb = 100;

    float pokupWidth =  Screen.height/3.7f;
    float pokupHeight = Screen.height/3.7f;

    public void OnGUI()
    { if (gameObject.GetComponent<GameMenu>().guipuse && gameObject.GetComponent<GameMenuRus>().guipuse)
     {
         GUISkin bombSkin = Resources.Load("BombaSkin") as GUISkin;
         bombSkin.button.fontSize= Screen.height/22;

         GUI.skin = bombSkin;
            // The button is drawn only while VozmozPokup allows bombs; the invenBomb path below
            // does not check this.
            if (gameObject.GetComponent<VozmozPokup>().moznoBoomb)
            if (GUI.Button(new Rect(Screen.width / 5 - pokupWidth / 2, 3.25f*Screen.height / 6 - pokupHeight / 2, pokupWidth, pokupHeight), "  \n       X " + bombPlayer.gameObject.GetComponent<LutScript>().kolBomb + "\n\n-" + cenaBomb + "   "))
            {
                bombZakup();
            }

        }

        if (invenBomb)
        {
            bombZakup();
        }
    }

    private void bombZakup()
    {
        // Buys only with enough coins and fewer than 99 bombs, so 250 coins at price 100 leaves
        // 150. invenBomb is cleared even when the buy fails.
        if (bombPlayer.gameObject.GetComponent<LutScript>().kolMonet >= cenaBomb && bombPlayer.gameObject.GetComponent<LutScript>().kolBomb < 99)
        {   bombPlayer.gameObject.GetComponent<LutScript>().kolBomb++;
            PlayerPrefs.SetInt("KolvoBomb", bombPlayer.gameObject.GetComponent<LutScript>().kolBomb);
            bombPlayer.gameObject.GetComponent<LutScript>().kolMonet -= cenaBomb;
            PlayerPrefs.SetInt("KolvoMonet", bombPlayer.gameObject.GetComponent<LutScript>().kolMonet);
            gameObject.GetComponent<InventarIkon>().koliBonus = bombPlayer.gameObject.GetComponent<LutScript>().kolBomb;  
        }
        if (invenBomb) { invenBomb = false; }
    }
}
