using UnityEngine;

public class DontDestroy : MonoBehaviour {

	public void  Awake (){

		// Keeps this object alive across scene loads, so it is not rebuilt per scene.
		DontDestroyOnLoad (transform. gameObject);
}

// Use this for initialization
  public void  Start (){
}
	
	// Update is called once per frame
	 public void  Update (){
		
	}
}
