/*
 * Buys one tazBron per request. When another component sets invenTazBron, the next Update spends
 * cenaTazBron coins, raises kolTazBron, saves both counts and mirrors the count to
 * InventarIkon.koliBonus.
 */
using UnityEngine;

public class PokupTazBronInven : MonoBehaviour {
    public GameObject tazBronPlayer;
    public bool invenTazBron;
    public int cenaTazBron = 1800;

    

    public void Start()
    {
       
    }

    public void Update()
    {
       if (invenTazBron)
       {
            tazBronZakyp();
       }

    }

    private void tazBronZakyp()
    {
        // The buy is skipped below 1800 coins at the default price or with 99 already held, but
        // the request is still cleared.
        if (tazBronPlayer.gameObject.GetComponent<LutScript>().kolMonet >= cenaTazBron && tazBronPlayer.gameObject.GetComponent<LutScript>().kolTazBron < 99)
        {
            tazBronPlayer.gameObject.GetComponent<LutScript>().kolTazBron++;
            PlayerPrefs.SetInt("KolvoTazBron", tazBronPlayer.gameObject.GetComponent<LutScript>().kolTazBron);
            tazBronPlayer.gameObject.GetComponent<LutScript>().kolMonet -= cenaTazBron;
            PlayerPrefs.SetInt("KolvoMonet", tazBronPlayer.gameObject.GetComponent<LutScript>().kolMonet);
            gameObject.GetComponent<InventarIkon>().koliBonus = tazBronPlayer.gameObject.GetComponent<LutScript>().kolTazBron;
        }
        if (invenTazBron) { invenTazBron = false; }
    }
}
