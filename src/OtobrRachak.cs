/*
 * Shows or hides a prompt image on buttOtobrLut each frame. The image shows when playerRachak
 * stands in the use window of the KnopDver on this same object and that button is still unused.
 * The window tests repeat KnopDver's own click geometry, keyed by its raspolKnop. When
 * prizObuchRachag is false the image is only toggled. When it is true, the On2 and Of2 variants
 * also drive the prizPokaz and prizTime flags of an ObuchOsnov component on this object. prizOff
 * records that this component turned the image on, so hiding happens once per exit rather than
 * every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class OtobrRachak : MonoBehaviour
{
    public Button buttOtobrLut;
    public Text textOtobrLut;
    public Sprite imageRachak;
    public GameObject playerRachak;

    /// <summary>
    /// True while the image is on because of this component. buttRachakOf and buttRachakOf2 act
    /// only when it is set.
    /// </summary>
    private bool prizOff = false;

    /// <summary>
    /// Public switch between the plain prompt path and the path that also sets flags on ObuchOsnov.
    /// </summary>
    public bool prizObuchRachag = false;
    /// <summary>
    /// Set the first time the prompt is hidden on the ObuchOsnov path. After that, buttRachakOn2 no
    /// longer sets prizPokaz.
    /// </summary>
    private bool prizKonezPokazRachag = false;
    
    void Update()
    {
        if (!prizObuchRachag)
        {
            // Any MissingReferenceException inside, such as from a destroyed playerRachak, is
            // caught and ignored, so that frame leaves the image as it was.
            try
            {
                // GetComponent is called for every test, so this object must carry a KnopDver. A
                // raspolKnop outside 0–3 matches no branch and leaves the image as it was.
                if (gameObject.GetComponent<KnopDver>().raspolKnop == 0)
                {
                    if (transform.position.x - playerRachak.transform.position.x < 0.6f)
                    {
                        if (transform.position.x - playerRachak.transform.position.x > 0f)
                        {
                            // The image shows only when all three bounds hold and the button is
                            // unused. After a press, ispolzovKnop makes the next frame hide it.
                            // Example for side 0: lever at x 3.0 and player at x 2.6 with a y gap
                            // of 0.2 shows it. The same x with a y gap of 0.7 hides it.
                            if (Mathf.Abs(transform.position.y - playerRachak.transform.position.y) < 0.6f && !gameObject.GetComponent<KnopDver>().ispolzovKnop)
                            {
                                buttRachakOn();
                            }
                            else
                            {
                                buttRachakOf();
                            }
                        }
                        else
                        {
                            buttRachakOf();
                        }
                    }
                    else
                    {
                        buttRachakOf();
                    }
                }
                else if (gameObject.GetComponent<KnopDver>().raspolKnop == 1)
                {
                    // Side 1 needs the player above: this.y - player.y between -0.6 and 0, with a
                    // horizontal gap under 0.6.
                    if (transform.position.y - playerRachak.transform.position.y > -0.6f)
                    {
                        if (transform.position.y - playerRachak.transform.position.y < 0f)
                        {
                            if (Mathf.Abs(transform.position.x - playerRachak.transform.position.x) < 0.6f && !gameObject.GetComponent<KnopDver>().ispolzovKnop)
                            {
                                buttRachakOn();
                            }
                            else
                            {
                                buttRachakOf();
                            }
                        }
                        else
                        {
                            buttRachakOf();
                        }
                    }
                    else
                    {
                        buttRachakOf();
                    }
                }
                else if (gameObject.GetComponent<KnopDver>().raspolKnop == 2)
                {
                    // Side 2 needs the player to the right: this.x - player.x between -0.6 and 0,
                    // with a vertical gap under 0.6.
                    if (transform.position.x - playerRachak.transform.position.x > -0.6f)
                    {
                        if (transform.position.x - playerRachak.transform.position.x < 0f)
                        {
                            if (Mathf.Abs(transform.position.y - playerRachak.transform.position.y) < 0.6f && !gameObject.GetComponent<KnopDver>().ispolzovKnop)
                            {
                                buttRachakOn();
                            }
                            else
                            {
                                buttRachakOf();
                            }
                        }
                        else
                        {
                            buttRachakOf();
                        }
                    }
                    else
                    {
                        buttRachakOf();
                    }
                }
                else if (gameObject.GetComponent<KnopDver>().raspolKnop == 3)
                {
                    // Side 3 needs the player below: this.y - player.y between 0 and 0.6, with a
                    // horizontal gap under 0.6.
                    if (transform.position.y - playerRachak.transform.position.y < 0.6f)
                    {
                        if (transform.position.y - playerRachak.transform.position.y > 0f)
                        {
                            if (Mathf.Abs(transform.position.x - playerRachak.transform.position.x) < 0.6f && !gameObject.GetComponent<KnopDver>().ispolzovKnop)
                            {
                                buttRachakOn();
                            }
                            else
                            {
                                buttRachakOf();
                            }
                        }
                        else
                        {
                            buttRachakOf();
                        }
                    }
                    else
                    {
                        buttRachakOf();
                    }
                }
            }
            catch (MissingReferenceException)
            {

            }
            
        }
        else
        {
            // Runs the same window tests as above, but sends the results to the On2 and Of2
            // variants, which also update ObuchOsnov. Exceptions are handled the same way.
            try
            {
                if (gameObject.GetComponent<KnopDver>().raspolKnop == 0)
                {
                    if (transform.position.x - playerRachak.transform.position.x < 0.6f)
                    {
                        if (transform.position.x - playerRachak.transform.position.x > 0f)
                        {
                            if (Mathf.Abs(transform.position.y - playerRachak.transform.position.y) < 0.6f && !gameObject.GetComponent<KnopDver>().ispolzovKnop)
                            {
                                buttRachakOn2();
                            }
                            else
                            {
                                buttRachakOf2();
                            }
                        }
                        else
                        {
                            buttRachakOf2();
                        }
                    }
                    else
                    {
                        buttRachakOf2();
                    }
                }
                else if (gameObject.GetComponent<KnopDver>().raspolKnop == 1)
                {
                    if (transform.position.y - playerRachak.transform.position.y > -0.6f)
                    {
                        if (transform.position.y - playerRachak.transform.position.y < 0f)
                        {
                            if (Mathf.Abs(transform.position.x - playerRachak.transform.position.x) < 0.6f && !gameObject.GetComponent<KnopDver>().ispolzovKnop)
                            {
                                buttRachakOn2();
                            }
                            else
                            {
                                buttRachakOf2();
                            }
                        }
                        else
                        {
                            buttRachakOf2();
                        }
                    }
                    else
                    {
                        buttRachakOf2();
                    }
                }
                else if (gameObject.GetComponent<KnopDver>().raspolKnop == 2)
                {
                    if (transform.position.x - playerRachak.transform.position.x > -0.6f)
                    {
                        if (transform.position.x - playerRachak.transform.position.x < 0f)
                        {
                            if (Mathf.Abs(transform.position.y - playerRachak.transform.position.y) < 0.6f && !gameObject.GetComponent<KnopDver>().ispolzovKnop)
                            {
                                buttRachakOn2();
                            }
                            else
                            {
                                buttRachakOf2();
                            }
                        }
                        else
                        {
                            buttRachakOf2();
                        }
                    }
                    else
                    {
                        buttRachakOf2();
                    }
                }
                else if (gameObject.GetComponent<KnopDver>().raspolKnop == 3)
                {
                    if (transform.position.y - playerRachak.transform.position.y < 0.6f)
                    {
                        if (transform.position.y - playerRachak.transform.position.y > 0f)
                        {
                            if (Mathf.Abs(transform.position.x - playerRachak.transform.position.x) < 0.6f && !gameObject.GetComponent<KnopDver>().ispolzovKnop)
                            {
                                buttRachakOn2();
                            }
                            else
                            {
                                buttRachakOf2();
                            }
                        }
                        else
                        {
                            buttRachakOf2();
                        }
                    }
                    else
                    {
                        buttRachakOf2();
                    }
                }
            }
            catch (MissingReferenceException)
            {

            }
        }

    }

        /// <summary>
        /// Runs on every in-range frame. It rewrites the sprite and enabled flag each time, and
        /// prizOff marks that this component turned the image on.
        /// </summary>
        private void buttRachakOn()
        {
            buttOtobrLut.GetComponent<Image>().sprite = imageRachak;
            buttOtobrLut.gameObject.GetComponent<Image>().enabled = true;
            prizOff = true;
        }

        /// <summary>
        /// Hides the image only if this component showed it, so the disable happens once when the
        /// player leaves rather than on every out-of-range frame.
        /// </summary>
        private void buttRachakOf()
        {
            if (prizOff)
            {
                buttOtobrLut.gameObject.GetComponent<Image>().enabled = false;
                prizOff = false;
            }
        }

    /// <summary>
    /// Raises prizPokaz on every in-range frame until the first hide on this path. After that it
    /// only shows the image.
    /// </summary>
    private void buttRachakOn2()
    {
        if (!prizKonezPokazRachag)
        {
            gameObject.GetComponent<ObuchOsnov>().prizPokaz = true;
        }
        buttOtobrLut.GetComponent<Image>().sprite = imageRachak;
        buttOtobrLut.gameObject.GetComponent<Image>().enabled = true;
        prizOff = true;
    }

    /// <summary>
    /// The first hide after a show ends the prizPokaz phase for good through prizKonezPokazRachag
    /// and sets prizTime. Later hides set prizPokaz false and prizTime true again. Example:
    /// entering range raises prizPokaz, and leaving clears it and raises prizTime. Entering again
    /// only shows the image.
    /// </summary>
    private void buttRachakOf2()
    {
        if (prizOff)
        {
            prizKonezPokazRachag = true;
            buttOtobrLut.gameObject.GetComponent<Image>().enabled = false;
            prizOff = false;
            gameObject.GetComponent<ObuchOsnov>().prizPokaz = false;
            gameObject.GetComponent<ObuchOsnov>().prizTime = true;
        }
    }
}
