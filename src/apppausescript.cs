using UnityEngine;

public class apppausescript : MonoBehaviour {

	/// <summary>
	/// Quits the app when the Android back button maps to Escape.
	/// </summary>
	void Update () 
	{
			
			//exit on pressing back button in mobiles
			if(Input.GetKeyDown(KeyCode.Escape))
			{Application.Quit();}


	}
	
}
