/*
 * Animates a book object in the menu through Animator bools. A click on the book, or a forward
 * swipe reported by TouchTest.prizZestVpered, plays the opening animation. Setting prizMenuNazata
 * from outside plays the closing animation. Each transition clears the other bools and then starts
 * a coroutine that switches to the matching end state after a fixed delay. While either options
 * menu is open the book is hidden and reset to PrizNachal.
 */
using UnityEngine;
using System.Collections;

public class MenuKniga : MonoBehaviour {
	
	public bool prizKnigaNazata;
	public bool prizMenuNazata;
	public bool zagruzPriz;
	public GameObject butOption;
	public GameObject panelScript2;
	/// <summary>
	/// Blocks a swipe from restarting the opening until the book has closed again or has been reset
	/// by an options menu.
	/// </summary>
	private bool prizPalecOtkrat = true;
	
	// Use this for initialization
	void Start () {
	prizPalecOtkrat = true;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(panelScript2.GetComponent<TouchTest>().prizZestVpered && prizPalecOtkrat){
			gameObject.GetComponent<Animator>().SetBool("ZakratZakon", false);
			gameObject.GetComponent<Animator>().SetBool("ZakratPriz", false);
			gameObject.GetComponent<Animator>().SetBool("PrizNachal", false);
			gameObject.GetComponent<Animator>().SetBool("OtkratZakon", false);
			gameObject.GetComponent<Animator>().SetBool("OtkratPriz", true);
			// The collider stays off from the start of opening until zaderZakrat finishes closing,
			// so clicks cannot start another opening.
			gameObject.GetComponent<Collider2D>().enabled = false;
			prizPalecOtkrat = false;
			StartCoroutine(zaderOtkrat("OtkratZakon"));
			// Consumes the swipe so that the same gesture does not trigger again.
			panelScript2.GetComponent<TouchTest>().prizZestVpered = false;
		}
		
		
		
		if(!butOption.GetComponent<OptionMenu>().prizOption &&!butOption.GetComponent<OptionMenuRus>().prizOption){
			if(!zagruzPriz){
				gameObject.GetComponent<Renderer>().enabled = true;
			}
			else{
				prizKnigaNazata = false;
				gameObject.GetComponent<Renderer>().enabled = false;
				
			}
		}
		else{
			gameObject.GetComponent<Renderer>().enabled = false;
			gameObject.GetComponent<Animator>().SetBool("OtkratZakon", false);
			gameObject.GetComponent<Animator>().SetBool("ZakratZakon", false);
			gameObject.GetComponent<Animator>().SetBool("ZakratPriz", false);
			gameObject.GetComponent<Animator>().SetBool("OtkratPriz", false);
			gameObject.GetComponent<Animator>().SetBool("PrizNachal", true);
			prizPalecOtkrat = true;
			gameObject.GetComponent<Collider2D>().enabled = true;
		}
		
		
		
		// Set from outside; it is cleared here so that the close runs only once.
		if(prizMenuNazata){
			
			prizKnigaNazata = false;
			gameObject.GetComponent<Animator>().SetBool("ZakratZakon", false);
			gameObject.GetComponent<Animator>().SetBool("OtkratZakon", false);
			gameObject.GetComponent<Animator>().SetBool("PrizNachal", false);
			gameObject.GetComponent<Animator>().SetBool("OtkratPriz", false);
			gameObject.GetComponent<Animator>().SetBool("ZakratPriz", true);
			StartCoroutine(zaderZakrat("ZakratZakon"));
			prizMenuNazata = false;
		}
		
	}
	
	void OnMouseDown (){
		
		if(!butOption.GetComponent<OptionMenu>().prizOption &&!butOption.GetComponent<OptionMenuRus>().prizOption){
			
			gameObject.GetComponent<Animator>().SetBool("ZakratZakon", false);
			gameObject.GetComponent<Animator>().SetBool("ZakratPriz", false);
			gameObject.GetComponent<Animator>().SetBool("PrizNachal", false);
			gameObject.GetComponent<Animator>().SetBool("OtkratZakon", false);
			gameObject.GetComponent<Animator>().SetBool("OtkratPriz", true);
			gameObject.GetComponent<Collider2D>().enabled = false;
			prizPalecOtkrat = false;
			StartCoroutine(zaderOtkrat("OtkratZakon"));
		}
	}
	private IEnumerator zaderOtkrat (string imaBool){
		// Waits 0.3125 seconds before switching from OtkratPriz to the bool named by imaBool.
		yield return new WaitForSeconds(0.3125f);
		gameObject.GetComponent<Animator>().SetBool(imaBool, true);
		gameObject.GetComponent<Animator>().SetBool("OtkratPriz", false);
		// The options check is repeated because an options menu may have opened during the wait.
		if(!butOption.GetComponent<OptionMenu>().prizOption &&!butOption.GetComponent<OptionMenuRus>().prizOption){
			
			prizKnigaNazata = true;
		}
		
	}
	private IEnumerator zaderZakrat (string imaBool){
		yield return new WaitForSeconds(0.385f);
		gameObject.GetComponent<Animator>().SetBool(imaBool, true);
		gameObject.GetComponent<Animator>().SetBool("ZakratPriz", false);
		prizPalecOtkrat = true;
		// Clears any swipe recorded while the book was closing, so it cannot reopen the book at
		// once.
		panelScript2.GetComponent<TouchTest>().prizZestVpered = false;
		gameObject.GetComponent<Collider2D>().enabled = true;
		
		
		
	}
	
	
}
