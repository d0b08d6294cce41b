/*
 * On click, sets two ObuchOsnov flags on skript, then destroys this object.
 */
using UnityEngine;

public class ObuchBron : MonoBehaviour {

    public GameObject skript;


    void OnMouseDown () 
    {

        skript.gameObject.GetComponent<ObuchOsnov>().prizPokaz = false;
        skript.gameObject.GetComponent<ObuchOsnov>().prizTime = true;

        Destroy(gameObject);
	}
	
}
