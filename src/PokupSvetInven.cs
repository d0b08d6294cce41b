/*
 * Sells svet boosts for coins and applies an active one. While prizUvelSvet is set, Update widens
 * the range of the first Light under svetPlayer to 3.25 and counts zaderSvet down from 30 seconds.
 * It then sets the range to 2.5 and rearms the timer.
 */
using UnityEngine;

public class PokupSvetInven : MonoBehaviour {
    public GameObject svetPlayer;
    public bool invenSvet;
    public bool prizUvelSvet;
    public int cenaSvet = 400;
    private float zaderSvet=30f;

    public void Start()
    {
        prizUvelSvet = false;
    }

    public void Update()
    {
        if (invenSvet)
        {
            svetZakyp();
        }

        if (prizUvelSvet)
        {
            try
            {
                svetPlayer.GetComponentInChildren<Light>().range = 3.25f;
                // Restoring sets a fixed 2.5 rather than whatever range the light had before the
                // boost.
                if (zaderSvet > 0) { zaderSvet -= Time.deltaTime; }
                else { prizUvelSvet = false; zaderSvet = 30; svetPlayer.GetComponentInChildren<Light>().range = 2.5f; }
            }
            catch (MissingReferenceException)
            { }
        }
    }
    private void svetZakyp()
    {
        // A buy needs cenaSvet coins and fewer than 99 held; invenSvet is cleared either way.
        if (svetPlayer.gameObject.GetComponent<LutScript>().kolMonet >= cenaSvet && svetPlayer.gameObject.GetComponent<LutScript>().kolSvet < 99)
        {
            svetPlayer.gameObject.GetComponent<LutScript>().kolSvet++;
            PlayerPrefs.SetInt("KolvoSvet", svetPlayer.gameObject.GetComponent<LutScript>().kolSvet);
            svetPlayer.gameObject.GetComponent<LutScript>().kolMonet -= cenaSvet;
            PlayerPrefs.SetInt("KolvoMonet", svetPlayer.gameObject.GetComponent<LutScript>().kolMonet);
            gameObject.GetComponent<InventarIkon>().koliBonus = svetPlayer.gameObject.GetComponent<LutScript>().kolSvet;
        }
        if (invenSvet) { invenSvet = false; }
    }
}
