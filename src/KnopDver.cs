/*
 * Turns a click into a short press animation of this button, then starts the linked door.
 * OnMouseDown accepts the click once, and only when playerNazat stands within 0.6 on the side set
 * by raspolKnop. Update then moves the button 0.0025 per step for 20 steps, waiting zaderKnop
 * between steps. After the last step it sets prizOtkrat on objDver's OtkratDver.
 */
using UnityEngine;

public class KnopDver : MonoBehaviour
{
    public GameObject objDver;
    /// <summary>
    /// A value of 0, 1, 2 or 3 picks both the side the player must stand on and the direction the
    /// button moves. Other values accept no clicks.
    /// </summary>
    public int raspolKnop;
    public GameObject playerNazat;
    private bool prizNazat = false;
    private int countNazad = 0;
    /// <summary>
    /// Public and never reset here, so the button works once. OtobrRachak also reads it to hide its
    /// prompt.
    /// </summary>
    public bool ispolzovKnop = false;
    /// <summary>
    /// Seconds to wait between movement steps. It is reset after each step.
    /// </summary>
    private float zaderKnop = 0.025f;

    private void OnMouseDown()
    {
        if (!ispolzovKnop)
        {
            if (raspolKnop == 0)
            {
                // Side 0 needs 0 < this.x - player.x < 0.6 with a vertical gap under 0.6, so the
                // player is just to the left. The other sides use the same 0.6 window mirrored.
                if (transform.position.x - playerNazat.transform.position.x < 0.6f)
                {
                    if (transform.position.x - playerNazat.transform.position.x > 0f)
                    {
                        if (Mathf.Abs(transform.position.y - playerNazat.transform.position.y) < 0.6f)
                        {
                            prizNazat = true;
                            ispolzovKnop = true;
                        }
                    }
                }
            }
            else if (raspolKnop == 1)
            {
                if (transform.position.y - playerNazat.transform.position.y > -0.6f)
                {
                    if (transform.position.y - playerNazat.transform.position.y < 0f)
                    {
                        if (Mathf.Abs(transform.position.x - playerNazat.transform.position.x) < 0.6f)
                        {
                            prizNazat = true;
                            ispolzovKnop = true;
                        }
                    }
                }
            }
            else if (raspolKnop == 2)
            {
                if (transform.position.x - playerNazat.transform.position.x > -0.6f)
                {
                    if (transform.position.x - playerNazat.transform.position.x < 0f)
                    {
                        if (Mathf.Abs(transform.position.y - playerNazat.transform.position.y) < 0.6f)
                        {
                            prizNazat = true;
                            ispolzovKnop = true;
                        }
                    }
                }
            }
            else if (raspolKnop == 3)
            {
                if (transform.position.y - playerNazat.transform.position.y < 0.6f)
                {
                    if (transform.position.y - playerNazat.transform.position.y > 0f)
                    {
                        if (Mathf.Abs(transform.position.x - playerNazat.transform.position.x) < 0.6f)
                        {
                            prizNazat = true;
                            ispolzovKnop = true;
                        }
                    }
                }
            }
            
        }
        
    }

    // Update is called once per frame
    void Update()
    {
        if (prizNazat)
        {
            if(zaderKnop > 0)
            {
                // Each step waits until the timer falls to zero or below across frames. At 60 fps
                // (deltaTime about 0.0167) it goes 0.025, 0.0083, -0.0083, and the third frame
                // moves, so 20 steps take about 60 frames, roughly one second.
                zaderKnop -= Time.deltaTime;
            }
            
        else
            {
                // The button moves away from the player's side. Side 0 (player on the left) moves
                // +x, side 2 moves -x, side 1 moves down and side 3 moves up.
                if (raspolKnop == 0)
                {
                    gameObject.transform.position = new Vector3(transform.position.x + 0.0025f, transform.position.y, transform.position.z);
                }
                else if (raspolKnop == 1)
                {
                    gameObject.transform.position = new Vector3(transform.position.x, transform.position.y - 0.0025f, transform.position.z);
                }
                else if (raspolKnop == 2)
                {
                    gameObject.transform.position = new Vector3(transform.position.x - 0.0025f, transform.position.y, transform.position.z);
                }
                else if (raspolKnop == 3)
                {
                    gameObject.transform.position = new Vector3(transform.position.x, transform.position.y + 0.0025f, transform.position.z);
                }


                countNazad++;
                // After 20 steps the button has travelled 0.05 units. The door is triggered only
                // once because prizNazat is cleared in the same step.
                if (countNazad >= 20)
                {
                    prizNazat = false;
                    objDver.GetComponent<OtkratDver>().prizOtkrat = true;
                }
                zaderKnop = 0.025f;
                
            }
            
        }
    }
}
