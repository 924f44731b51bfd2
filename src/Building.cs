using UnityEngine;
using System.Collections;

[System.Serializable]
public class Building : MonoBehaviour {
	
	public float XPos;
	public float[] YPos;
	public GameObject[] Floor;
	public GameObject Ground;
	public GameObject Poof;
	
	public float TempYPos;
	public GameObject TempObject;
	
	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
	
	/// <summary>
	/// Uses slots 1 to 11 only; slot 0 is never read, so Floor needs at least 12 entries. The old
	/// bottom floor is parked in slot 11, then everything shifts down one, so it ends up on top.
	/// </summary>
	public virtual void Shuffle(){
		Floor[11] = Floor[1]; //gets rid of bottom floor
		
		for(int i = 1; i < 11; i++){
			Floor[i] = Floor[i + 1];
			Floor[i].gameObject.GetComponent<Section>().FloorLevel = i;
			
			// Never true inside this loop, since FloorLevel was just set to i, which is at least
			// 1.
			if (Floor[i].gameObject.GetComponent<Section>().FloorLevel == 0)
				Floor[i].gameObject.GetComponent<Section>().FloorLevel = 10;
			
			if(i == 1){//move new bottom floor down
				Poof.particleSystem.Play();
				
				// Snaps the new bottom floor 0.1 above the ground's top; MoveDown later lowers it
				// by that 0.1.
				Vector3 temp2 = Floor[i].transform.position;
				temp2.y = Ground.transform.position.y + Ground.gameObject.renderer.bounds.size.y + 0.1f; //gets the top of the ground
				Floor[i].transform.position = temp2; //moves the floor to the correct place
				
				TempYPos = Floor[i].transform.position.y;
				TempObject = Floor[i].gameObject;
				StartCoroutine(MoveDown());
				
			} else if(i == 2){
				// Stacks 0.1 lower than the floor below's top, overlapping by that amount.
				Vector3 temp2 = Floor[i].transform.position;
				temp2.y = (Floor[i-1].transform.position.y + Floor[i-1].gameObject.renderer.bounds.size.y) - 0.1f; //gets the bottom of the top object
				Floor[i].transform.position = temp2; //moves the floor to the correct place
				
			}else if(Floor[i].transform.parent == transform){
				//find current yPos
				Vector3 temp2 = Floor[i].transform.position;
				temp2.y = (Floor[i-1].transform.position.y + Floor[i-1].gameObject.renderer.bounds.size.y); //gets the bottom of the top object
				Floor[i].transform.position = temp2; //moves the floor to the correct place
				
			}
		}
		
	}
	
	public virtual IEnumerator MoveDown(){
		yield return new WaitForSeconds(0.2f);
		
		// Only lowers the floor if nothing moved it during the 0.2 second wait; the exact float
		// match fails after any movement.
		if(TempObject.transform.position.y == TempYPos){
			Vector3 temp2 = TempObject.transform.position;
			temp2.y -= 0.1f;
			TempObject.transform.position = temp2; //colision check	
		}
		
	}
}
