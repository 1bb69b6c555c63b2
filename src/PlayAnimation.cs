using UnityEngine;

public class PlayAnimation : MonoBehaviour {
	
	public int index = 0;
	
	// Use this for initialization
	void Start () {	
		// Requires an Animator here whose controller has an int "Action" parameter.
		GetComponent<Animator>().SetInteger("Action",index);
	}
}
