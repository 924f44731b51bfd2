using UnityEngine;

public class Save : MonoBehaviour {
	

	public void  Awake (){
		DontDestroyOnLoad (transform. gameObject);
	}
	
	/// <summary>
	/// Static so the values outlive scene loads and other scripts can read them without a
	/// reference.
	/// </summary>
	public static int HighScore;
	public static int CurrentChar = 1;
	public static int Unlocks;

		// Use this for initialization
	    public void  Start (){
		// The "previoussave" key marks that defaults were written once; without it the stored
		// values are reset.
		if(	PlayerPrefs.HasKey("previoussave") )
		{
			print ("Previous save found");
			
			//Enter your saved values here.
			HighScore = PlayerPrefs.GetInt("HighScore");
			Unlocks = PlayerPrefs.GetInt("Unlocks");

			PlayerPrefs.Save();
		}	
		
		else
		{
			print ("Previous save not found - creating defaults");
							
			//Enter your default save values here
			PlayerPrefs.SetString("previoussave", "Save Exists" );
			
			//Setting the saved variables to your defaults
			PlayerPrefs.SetInt("HighScore", 0);
			// One unlock by default, so the first character is selectable on a fresh save.
			PlayerPrefs.SetInt("Unlocks", 1);
			
			PlayerPrefs.Save();
			
			HighScore = PlayerPrefs.GetInt("HighScore");
			Unlocks = PlayerPrefs.GetInt("Unlocks");
		}
	}
	
	// Update is called once per frame
	    public void  Update (){
	}
}
