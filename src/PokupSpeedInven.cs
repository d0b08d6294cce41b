/*
 * Sells speed boosts for coins and runs an active boost. Update buys one when invenSpeed is set.
 * While prizUvelSpeed is set, it holds the player's speed, the pitch of a named AudioSource and
 * the animation speed at 1.5. It counts zaderSpeed down from 20 seconds, then restores everything
 * to 1 and rearms the timer.
 */
using UnityEngine;

public class PokupSpeedInven : MonoBehaviour {
    public GameObject speedPlayer;
    public bool invenSpeed;
    public bool prizUvelSpeed;
    public int cenaSpeed = 350;
    private float zaderSpeed=20;

    public void Start()
    {
        prizUvelSpeed = false;
    }

    public void Update()
    {
        if (invenSpeed)
        {
            speedZakyp();
        }

        if (prizUvelSpeed)
        {
            // A destroyed player or sound object makes a frame skip the boost silently, and the
            // timer does not advance on such frames.
            try
            {
                speedPlayer.GetComponent<CharController>().playerSpeed = 1.5f;
                GameObject.Find("Ryccar_v_dospehah2 (1)(Clone)").GetComponent<AudioSource>().pitch =
                    1.5f;
                // The animation runs fast only while either direction input is nonzero, so an idle
                // player plays at normal speed.
                if (speedPlayer.GetComponent<CharController>().directionInput != 0 || speedPlayer.GetComponent<CharController>().directionInput1 != 0)
                {
                    speedPlayer.gameObject.GetComponent<Animator>().speed = 1.5f;
                }
                else { speedPlayer.gameObject.GetComponent<Animator>().speed = 1; }
                // The boost ends on the first frame after the timer reaches 0 or below; at 60 fps
                // that is about 1200 frames.
                if (zaderSpeed > 0) { zaderSpeed -=Time.deltaTime; }
                else {  prizUvelSpeed = false; zaderSpeed = 20; speedPlayer.GetComponent<CharController>().playerSpeed = 1; GameObject.Find("Ryccar_v_dospehah2 (1)(Clone)").GetComponent<AudioSource>().pitch =
                        1;
                    speedPlayer.gameObject.GetComponent<Animator>().speed = 1;
                }
            }
                catch (MissingReferenceException)
            { }
        }
    }

    private void speedZakyp()
    {
        if (speedPlayer.gameObject.GetComponent<LutScript>().kolMonet >= cenaSpeed && speedPlayer.gameObject.GetComponent<LutScript>().kolSpeed < 99)
        {
            speedPlayer.gameObject.GetComponent<LutScript>().kolSpeed++;
            PlayerPrefs.SetInt("KolvoSpeed", speedPlayer.gameObject.GetComponent<LutScript>().kolSpeed);
            speedPlayer.gameObject.GetComponent<LutScript>().kolMonet -= cenaSpeed;
            PlayerPrefs.SetInt("KolvoMonet", speedPlayer.gameObject.GetComponent<LutScript>().kolMonet);
            gameObject.GetComponent<InventarIkon>().koliBonus = speedPlayer.gameObject.GetComponent<LutScript>().kolSpeed;
        }
        if (invenSpeed) { invenSpeed = false; }
    }
}
