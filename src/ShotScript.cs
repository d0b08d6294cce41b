using UnityEngine;

public class ShotScript : MonoBehaviour
{
	/// <summary>
	/// Set true for shots fired by enemies; defaults to player shot.
	/// </summary>
	public bool isEnemyShot = false;

    public bool uronOtOgon;

    /// <summary>
    /// Damage dealt per hit; defaults to one.
    /// </summary>
    public int yron = 1;

	// Start is called before the first frame update
	void Start()
	{
	}
}
