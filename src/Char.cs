/*
 * Picks the sprite set for the chosen character at startup: Save.CurrentChar 2 copies frames 5–9
 * into slots 0–4, 3 copies 10–14, and any other value keeps them.
 */
using UnityEngine;

[System.Serializable]
public class Char : MonoBehaviour {
	public Sprite[] frames;
	
	// Use this for initialization
	public virtual void Start () {
		if(Save.CurrentChar == 2){
			frames[0] = frames[5];
			frames[1] = frames[6];
			frames[2] = frames[7];
			frames[3] = frames[8];
			frames[4] = frames[9];
		} else if(Save.CurrentChar == 3){
			frames[0] = frames[10];
			frames[1] = frames[11];
			frames[2] = frames[12];
			frames[3] = frames[13];
			frames[4] = frames[14];
		}
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
}
