/*
 * Buys one ogonBron for cenaOgonBron coins whenever invenOgonBron is set, checked each frame in
 * Update. It also tracks a saved ProchnosOgonBron value: setting ispolOgonBron adds 10 to it once,
 * and Ogon0Bron resets it to 0 at Start.
 */
using UnityEngine;

public class PokupOgonBronInven : MonoBehaviour {
    public GameObject ogonBronPlayer;
    public bool invenOgonBron;
    public bool ispolOgonBron;
    public bool Ogon0Bron;
    public int cenaOgonBron = 1000;

    public void Start()
    {
        if (Ogon0Bron)
        {
            PlayerPrefs.SetInt("ProchnosOgonBron", 0);
        }
    }

    public void Update()
    {
        if (invenOgonBron)
        {
            ogonBronZakyp();
        }

        if (ispolOgonBron)
        {
            PlayerPrefs.SetInt("ProchnosOgonBron", PlayerPrefs.GetInt("ProchnosOgonBron") + 10);
            // Clearing the flag makes each request add exactly 10, so 0 becomes 10 after one use.
            if (ispolOgonBron) { ispolOgonBron = false; }
        }
     }

    private void ogonBronZakyp()
    {
        // Same rule as the other shops: enough coins and fewer than 99 held. The request flag is
        // cleared even when the buy fails.
        if (ogonBronPlayer.gameObject.GetComponent<LutScript>().kolMonet >= cenaOgonBron && ogonBronPlayer.gameObject.GetComponent<LutScript>().kolOgonBron < 99)
        {
            ogonBronPlayer.gameObject.GetComponent<LutScript>().kolOgonBron++;
            PlayerPrefs.SetInt("KolvoOgonBron", ogonBronPlayer.gameObject.GetComponent<LutScript>().kolOgonBron);
            ogonBronPlayer.gameObject.GetComponent<LutScript>().kolMonet -= cenaOgonBron;
            PlayerPrefs.SetInt("KolvoMonet", ogonBronPlayer.gameObject.GetComponent<LutScript>().kolMonet);
            gameObject.GetComponent<InventarIkon>().koliBonus = ogonBronPlayer.gameObject.GetComponent<LutScript>().kolOgonBron;
        }
        if (invenOgonBron) { invenOgonBron = false; }
    }
}
