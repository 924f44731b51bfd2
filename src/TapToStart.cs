/*
 * Fades a sprite in and out once Pulse is started as a coroutine, while Start only makes the
 * sprite invisible. Setting Finished ends the pulsing with a fade to zero.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TapToStart : MonoBehaviour
{
		public bool Finished = false;	
		public		 void Start()
		{
			Color color = GetComponent<SpriteRenderer>().color;
			color.a = 0;
			GetComponent<SpriteRenderer>().color = color;
		}
		public		 void Update()
		{
		
		}
		public		 IEnumerator Pulse()
		{
			// If Pulse starts right after Start, the first rise goes from 0 to 1 in about 50
			// frames of 0.02.
			bool Fade = false;
			Color color;
			while(!Finished)
			{
		 
					if(Fade)
					{
							// The pulse dims to 0.3 rather than zero, which keeps the sprite
							// visible until Finished is set.
							while(GetComponent<SpriteRenderer>().color.a > 0.3f)
							{
									color = GetComponent<SpriteRenderer>().color;
									color.a -= 0.02f;
									GetComponent<SpriteRenderer>().color = color;
									yield return null;
							}
							Fade = false;
					}
					else
					{	while(GetComponent<SpriteRenderer>().color.a < 1)
							{	
									color = GetComponent<SpriteRenderer>().color;
									color.a += 0.02f;
									GetComponent<SpriteRenderer>().color = color;
									yield return null;
							}
							Fade = true;
					}
			yield return null;
			}
			while( GetComponent<SpriteRenderer>().color.a > 0)
			{
					color = GetComponent<SpriteRenderer>().color;
					color.a -= 0.02f;
					GetComponent<SpriteRenderer>().color = color;
					yield return null;
			}
		
		}
		public		 void Main()
		{
		
		}
}
