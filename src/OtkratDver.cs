/*
 * Slides this door 1 unit in the direction set by storOtkrat once prizOtkrat is raised, and sets
 * the volume of a cloned door sound from the player's distance while the door moves. Start clones
 * ZvukDveri. Update advances the door 0.0125 per step, with a 0.0125-second wait between steps,
 * and stops after 80 steps.
 */
using UnityEngine;

public class OtkratDver : MonoBehaviour
{
    public bool prizOtkrat = false;
    private int countOtkrat = 0;
    public int storOtkrat;
    public AudioSource ZvukDveri;
    private AudioSource ZvukDveriGo;
    private float zaderOtkrat = 0.0125f;
    public GameObject PlayerDver;

    void Start()
    {
        // Volume changes below go to this clone rather than to ZvukDveri.
        ZvukDveriGo = Instantiate(ZvukDveri);
    }

    // Update is called once per frame
    void Update()
    {
        if (prizOtkrat)
        {
            if (zaderOtkrat > 0)
            {
                zaderOtkrat -= Time.deltaTime;
            }
            else
            {
                // Direction 0 moves -x, 1 moves +y, 2 moves +x and 3 moves -y. Other values leave
                // the door still while the counter still runs out.
                if (storOtkrat == 0)
                {
                    gameObject.transform.position = new Vector3(transform.position.x - 0.0125f, transform.position.y, transform.position.z);
                }
                else if (storOtkrat == 1)
                {
                    gameObject.transform.position = new Vector3(transform.position.x, transform.position.y + 0.0125f, transform.position.z);
                }
                else if (storOtkrat == 2)
                {
                    gameObject.transform.position = new Vector3(transform.position.x + 0.0125f, transform.position.y, transform.position.z);
                }
                else if (storOtkrat == 3)
                {
                    gameObject.transform.position = new Vector3(transform.position.x, transform.position.y - 0.0125f, transform.position.z);
                }

                countOtkrat++;
                // 80 steps of 0.0125 add up to 1.0 unit of travel.
                if (countOtkrat >= 80)
                {
                    prizOtkrat = false;
                }
                zaderOtkrat = 0.0125f;

            }

        }
        if (prizOtkrat)
        {
            try
            {
                // If "ZvukMenu" is not 1 or Time.timeScale is 0.5 or less, the volume is left at
                // its last value.
                if (PlayerPrefs.GetInt("ZvukMenu") == 1 && Time.timeScale > 0.5f)
                {
                    // Inside a box reaching 5 each way from the door, volume falls linearly with
                    // straight-line distance divided by 5 (Sqrt(25)). Example: dx 3 and dy 0 gives
                    // 0.4, while dx 3 and dy 4 gives 0.
                    if (Mathf.Abs(transform.position.x - PlayerDver.transform.position.x) < 5 && Mathf.Abs(transform.position.y - PlayerDver.transform.position.y) < 5)
                    {
                        ZvukDveriGo.volume = 1 - Mathf.Sqrt(Mathf.Pow(Mathf.Abs(transform.position.x - PlayerDver.transform.position.x), 2) + Mathf.Pow(Mathf.Abs(transform.position.y - PlayerDver.transform.position.y), 2)) / Mathf.Sqrt(25);
                    }
                    else
                    {
                        ZvukDveriGo.volume = 0;
                    }
                }
            }
            catch (MissingReferenceException)
            {
                // Reached when PlayerDver's object has been destroyed, and the sound is silenced
                // instead.
                ZvukDveriGo.volume = 0;
            }
        }
        else
        {
            // Before the door starts and after it stops, the clone is held at volume 0.
            ZvukDveriGo.volume = 0;
        }
    }
}
