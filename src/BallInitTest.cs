using UnityEngine;

/// <summary>
/// Each space press clones the ball prefab and makes the clone active.
/// </summary>
public class BallInitTest : MonoBehaviour
{
	public GameObject ball;

	void Update()
	{
		if (Input.GetKeyDown("space"))
		{
			GameObject lol = Instantiate(ball); //creates a clone of gameObject
			lol.SetActive(true);                //allows clone to appear in game
		}
	}
}
