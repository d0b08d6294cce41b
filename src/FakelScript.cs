/*
 * Lets a click light a torch at this object's position, but only when the player stands right
 * beside it on the side chosen by fakelOrient and LutScript.kolFakelov is above zero. Start sets
 * the light range on the fakelSvet object once. OnMouseDown runs the side and distance test. When
 * the test passes, it spawns copies of animFakel and fakelSvet, spends one torch, writes the new
 * count to PlayerPrefs under "KolvoFakelov" and may play a sound. fakelYes makes lighting a
 * one-time event for this object.
 */
using UnityEngine;

public class FakelScript : MonoBehaviour
{
    /// <summary>
    /// Its position is compared with this object's. Its GameObject must also carry a LutScript,
    /// whose kolFakelov is read and decremented when lighting succeeds.
    /// </summary>
    public Transform player;
    public GameObject animFakel;
    public GameObject fakelSvet;
    /// <summary>
    /// Set true on the first successful click and never cleared in this class, so a lit torch
    /// ignores later clicks.
    /// </summary>
    public bool fakelYes = false;
    /// <summary>
    /// Compared with ==, so it must hold exactly 0, 1, 2 or 3. Any other value, such as 0.5,
    /// matches no branch and clicks do nothing.
    /// </summary>
    public float fakelOrient;



    private void Start()
    {
        // Changes the Light on fakelSvet itself before any copies exist, so each clone
        // instantiated in OnMouseDown starts from range 2.9.
        fakelSvet.GetComponent<Light>().range = 2.9f;
    }

    private void OnMouseDown()
    {
        if (!fakelYes)
        {
            // A count of 0 or less rejects the click before any position is tested.
            if (player.gameObject.GetComponent<LutScript>().kolFakelov > 0)
            {
                if (fakelOrient == 0f)
                {
                    // Orientation 0 needs the player just to the left: 0 < this.x - player.x <
                    // 0.6, with a vertical gap under 0.6. Example: torch at x 5.0 and player at x
                    // 4.7 with y differing by 0.2 gives 0.3, which passes and lights the torch. A
                    // player at x 5.1 gives -0.1 and fails. Both bounds are strict, so a gap of
                    // exactly 0 or 0.6 also fails.
                    if (transform.position.x - player.transform.position.x < 0.6f)
                    {
                        if (transform.position.x - player.transform.position.x > 0f)
                        {
                            if (Mathf.Abs(transform.position.y - player.transform.position.y) < 0.6f)
                            {
                                fakelYes = true;
                                GameObject fakel1 = Instantiate(animFakel, transform.position, transform.rotation);
                                // The flame copy is pulled 0.2 back on z and 0.03 along x toward
                                // the player's side. Each branch shifts the flame 0.03 toward
                                // where the player stands, while the light copy gets only the z
                                // shift.
                                fakel1.transform.position = new Vector3(fakel1.transform.position.x - 0.03f, fakel1.transform.position.y, fakel1.transform.position.z - 0.2f);
                                GameObject fakelSvecha = Instantiate(fakelSvet, transform.position, transform.rotation);
                                fakelSvecha.transform.position = new Vector3(fakelSvecha.transform.position.x , fakelSvecha.transform.position.y , fakelSvecha.transform.position.z - 0.2f);
                                // The count is spent and saved in the same step, so right after a
                                // lighting the value stored under "KolvoFakelov" matches the
                                // field.
                                player.gameObject.GetComponent<LutScript>().kolFakelov -= 1;
                                PlayerPrefs.SetInt("KolvoFakelov", player.gameObject.GetComponent<LutScript>().kolFakelov);
                                // The sound plays only when the stored "ZvukMenu" value is 1. A
                                // missing key reads as 0, so no sound plays.
                                if (PlayerPrefs.GetInt("ZvukMenu") == 1)
                                {
                                    ZvukFakelScript.Instance.MakeExplosionSound();
                                }

                            }
                        }
                    }
                }
                else if (fakelOrient == 1f)
                {
                    // Orientation 1 needs the player just above: this.y - player.y between -0.6
                    // and 0, with a horizontal gap under 0.6. The flame copy moves 0.03 up.
                    if (transform.position.y - player.transform.position.y > -0.6f)
                    {
                        if (transform.position.y - player.transform.position.y < 0f)
                        {
                            if (Mathf.Abs(transform.position.x - player.transform.position.x) < 0.6f)
                            {
                                fakelYes = true;
                                GameObject fakel2 = Instantiate(animFakel, transform.position, transform.rotation);
                                fakel2.transform.position = new Vector3(fakel2.transform.position.x, fakel2.transform.position.y + 0.03f, fakel2.transform.position.z - 0.2f);
                                GameObject fakelSvecha = Instantiate(fakelSvet, transform.position, transform.rotation);
                                fakelSvecha.transform.position = new Vector3(fakelSvecha.transform.position.x, fakelSvecha.transform.position.y, fakelSvecha.transform.position.z - 0.2f);
                                player.gameObject.GetComponent<LutScript>().kolFakelov -= 1;
                                PlayerPrefs.SetInt("KolvoFakelov", player.gameObject.GetComponent<LutScript>().kolFakelov);
                                if (PlayerPrefs.GetInt("ZvukMenu") == 1)
                                {
                                    ZvukFakelScript.Instance.MakeExplosionSound();
                                }
                            }
                        }
                    }
                }
                else if (fakelOrient == 2f)
                {
                    // Orientation 2 mirrors 0 and needs the player just to the right: this.x -
                    // player.x between -0.6 and 0. The flame copy moves 0.03 right.
                    if (transform.position.x - player.transform.position.x > -0.6f)
                    {
                        if (transform.position.x - player.transform.position.x < 0f)
                        {
                            if (Mathf.Abs(transform.position.y - player.transform.position.y) < 0.6f)
                            {
                                fakelYes = true;
                                GameObject fakel3 = Instantiate(animFakel, transform.position, transform.rotation);
                                fakel3.transform.position = new Vector3(fakel3.transform.position.x + 0.03f, fakel3.transform.position.y, fakel3.transform.position.z - 0.2f);
                                GameObject fakelSvecha = Instantiate(fakelSvet, transform.position, transform.rotation);
                                fakelSvecha.transform.position = new Vector3(fakelSvecha.transform.position.x, fakelSvecha.transform.position.y, fakelSvecha.transform.position.z - 0.2f);
                                player.gameObject.GetComponent<LutScript>().kolFakelov -= 1;
                                PlayerPrefs.SetInt("KolvoFakelov", player.gameObject.GetComponent<LutScript>().kolFakelov);
                                if (PlayerPrefs.GetInt("ZvukMenu") == 1)
                                {
                                    ZvukFakelScript.Instance.MakeExplosionSound();
                                }
                            }
                        }
                    }
                }
                else if (fakelOrient == 3f)
                {
                    // Orientation 3 mirrors 1 and needs the player just below: this.y - player.y
                    // between 0 and 0.6. The flame copy moves 0.03 down.
                    if (transform.position.y - player.transform.position.y < 0.6f)
                    {
                        if (transform.position.y - player.transform.position.y > 0f)
                        {
                            if (Mathf.Abs(transform.position.x - player.transform.position.x) < 0.6f)
                            {
                                fakelYes = true;
                                GameObject fakel4 = Instantiate(animFakel, transform.position, transform.rotation);
                                fakel4.transform.position = new Vector3(fakel4.transform.position.x, fakel4.transform.position.y - 0.03f, fakel4.transform.position.z - 0.2f);
                                GameObject fakelSvecha = Instantiate(fakelSvet, transform.position, transform.rotation);
                                fakelSvecha.transform.position = new Vector3(fakelSvecha.transform.position.x, fakelSvecha.transform.position.y, fakelSvecha.transform.position.z - 0.2f);
                                player.gameObject.GetComponent<LutScript>().kolFakelov -= 1;
                                PlayerPrefs.SetInt("KolvoFakelov", player.gameObject.GetComponent<LutScript>().kolFakelov);
                                if (PlayerPrefs.GetInt("ZvukMenu") == 1)
                                {
                                    ZvukFakelScript.Instance.MakeExplosionSound();
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    
}
