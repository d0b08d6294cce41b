using UnityEngine;

public class VozmozPokup : MonoBehaviour
{
	/// <summary>
	/// Default true means the item can still be bought; false blocks a second purchase.
	/// </summary>
	public bool moznoBoomb = true;//Ограничения для сохранений
	public bool moznoSpeed = true;
	public bool moznoTazBron = true;//может быть он был куплен будет false и двойная покупка не получится
	public bool moznoOgonBron = true;
	public bool moznoMnogSvet = true;

}//Class - VozmozocPokup
