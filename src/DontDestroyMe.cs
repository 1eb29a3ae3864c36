using UnityEngine;

public class DontDestroyMe : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Keeps this object alive across scene loads, so a scene reload adds another copy.
		DontDestroyOnLoad (this);		
    }
	
}
