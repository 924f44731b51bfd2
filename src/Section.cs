/*
 * Stacks a section onto the building when it enters a trigger tagged Reset, and picks its sprite.
 * The NoSign flag on the Control object is shared between sections, so a section that shows a
 * danger sign is always followed by a plain one.
 */
using UnityEngine;

[System.Serializable]
public class Section : MonoBehaviour
{
		
	public int FloorLevel;
	public GameObject BuildingObject;//Building script
	public Sprite[] frames;//Animations
	public GameObject ControlObject;
	/// <summary>
	/// These flags are set only when a danger sprite is chosen, and every reset clears them.
	/// </summary>
	public bool DangerLeft = false;
	public bool DangerRight = false;
	
	public	 void Start()
	{
	
	}
	public	 void Update()
	{
	
	}
	public	 void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "Reset") 
		{
			DangerLeft = false;
			DangerRight = false;
			rigidbody2D.isKinematic = true;
			transform.parent = BuildingObject.transform;
			int Sign;
			int DangerSign;
			// FloorLevel must be at least 1. The y becomes the lower floor's y plus its rendered
			// height, and the next line sets x to zero.
			transform.position = new Vector3(transform.position.x,BuildingObject.GetComponent<Building>().Floor[FloorLevel - 1].transform.position.y + BuildingObject.GetComponent<Building>().Floor[FloorLevel - 1].gameObject.renderer.bounds.size.y, transform.position.z);
			transform.position = new Vector3(0,transform.position.y, transform.position.z);
			renderer.sortingOrder = 0;

			
			if(!ControlObject.GetComponent<Control>().NoSign)
			{
			
			// Integer Random.Range excludes its upper bound, so each draw here is 1 or 2 with even
			// odds.
			Sign = Random.Range(1, 3);
			
				if(Sign == 1)//아무 싸인도 나오지 않음
					GetComponent<SpriteRenderer>().sprite = frames[Random.Range(0, 3)];
				else
				{
					// With NoSign set, the next section to reset takes the else branch below and
					// shows plain frame 0.
					ControlObject.GetComponent<Control>().NoSign = true;
					DangerSign = Random.Range(1,3);//왼쪽위험 신호인지 오른쪽위험 신호인지
					if(DangerSign == 1)
					{
					GetComponent<SpriteRenderer>().sprite = frames[Random.Range(3, 7)];
					DangerLeft = true;
					}
					else
					{
					GetComponent<SpriteRenderer>().sprite = frames[Random.Range(8, 11)];
					DangerRight = true;
					}
					
				}
			}
			else
			{
				GetComponent<SpriteRenderer>().sprite = frames[0];
				ControlObject.GetComponent<Control>().NoSign = false;
			}
			transform.rotation = Quaternion.Euler(0, 0, 0);//rotate to zero			
		}
		
	}
	public	 void Main()
	{
	
	}
}
