using UnityEngine;
using System.Collections;

public class Score : MonoBehaviour {
		// Use this for initialization
	public void  Start (){
		Color TargetColor = guiText.color;

		TargetColor.a = 0;

		guiText.color = TargetColor;

		StartCoroutine(FadeIn());
	}
	
	// Update is called once per frame
	public void  Update () {
	}

/// <summary>
/// Raises alpha by 0.02 each frame, about 50 frames from zero to fully visible.
/// </summary>
public IEnumerator FadeIn (){
	while(guiText.color.a < 1)
	{
		
		Color TargetColor = guiText.color;
		
		TargetColor.a += 0.02f;
		
		guiText.color = TargetColor;

		yield return null;
	}

}

}
