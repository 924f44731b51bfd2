using UnityEngine;

public class Portrait : MonoBehaviour {
	
	public Sprite[] frames;
	
	public int UnlockNumber;
	
	// Use this for initialization
	 public void  Start () {
		// Shows the unlocked frame when the saved unlock count reaches this portrait's number;
		// frames needs at least two entries.
		if(Save.Unlocks >= UnlockNumber)
			GetComponent<SpriteRenderer>().sprite = frames[1];
	}
	
	// Update is called once per frame
	 public void  Update () {
	}
}
