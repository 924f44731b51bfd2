using UnityEngine;
using System.Collections;

[System.Serializable]
public class TimeBar : MonoBehaviour
{
	
	public	 void Start()
	{
		Color color = ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).color;
		color.a = 0;
		((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).color = color;
		// Fades in at 0.05 per frame, about 20 frames from zero; it overshoots past 1 only by the
		// last step.
		StartCoroutine(FadeIn());
	}
	public	 void Update()
	{
	
	}
	public	 IEnumerator FadeIn()
	{		
		Color color;
		while(((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).color.a < 1)
		{
			color = ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).color;
			color.a += 0.05f;
			((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).color = color;
			yield return null;
		}
	}
	public	 void Main()
	{
	
	}
}
