/*
 * Shows a title text that, after half a second, pulses its alpha between 0.5 and 1 until
 * TutorialComplete is set. It then fades the text out and loads the Game scene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class StartText : MonoBehaviour
{
		public bool TutorialComplete = false;
		
		public		 void Start()
		{
		
			StartCoroutine(PulseTutorial());
		}
		
		public		 void Update()
		{
		
		}
		public		 IEnumerator PulseTutorial()
		{
	 
			yield return new WaitForSeconds(0.5f);
	
			bool Fade = false;
			Color color;
			// The flag is checked only between half-pulses, so setting it mid-fade lets the
			// current fade finish first.
			while(!TutorialComplete)
			{
		 
					if(Fade)
					{
							while(guiText.color.a > 0.5f)
							{
									color = guiText.color;
									// At 0.02 per frame, one half-pulse takes about 25 frames.
									color.a = guiText.color.a - 0.02f;
									guiText.color = color;
									yield return null;
							}
							Fade = false;
					}
					else
					{	while(guiText.color.a < 1)
							{	
									color = guiText.color;
									color.a = guiText.color.a + 0.02f;
									guiText.color = color;
									yield return null;
							}
							Fade = true;
					}
			yield return null;
			}
			while(guiText.color.a > 0)
			{
					color = guiText.color;
					color.a = guiText.color.a - 0.02f;
					guiText.color = color;
					yield return null;
			}
	
			Application.LoadLevel("Game");
		}		
		
		public		 void Main()
		{
			
		}
}
