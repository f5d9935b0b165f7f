using UnityEngine;

/// <summary>
/// Letterboxes the camera to a fixed 540x864 (0.625) design aspect.
/// </summary>
public class ManageCamerascript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// set the design width and height of  game scene    
		float designAspect = 0.625f; // = 540/864    
		// define the real aspect for the current screen   
		float realAspect = (float)Screen.width / Screen.height;    

		// real vs target   
		float scaleheight = realAspect / designAspect;       

		// get a reference to the camera 
		Camera camera = GetComponent <Camera>();   
		
		// define if we are going to scale horizontally 
		if ( scaleheight < 1f )   
		{   
		// Screen is taller than the design, so bars go top and bottom; for example a 9:16 screen
		// gives scaleheight 0.9 and y 0.05.
		Rect rect = camera.rect;   
			rect.width = 1.0f;  
			rect.height = scaleheight; 
			rect.x = 0;   
			rect.y = (1.0f - scaleheight) / 2.0f;   
			// update the camera 
			camera.rect = rect;   
			// or vertically  
		}   
		else   
		{   
				// Screen is wider than the design, so bars go on the sides and the viewport is
				// centred.
				float scalewidth = 1.0f / scaleheight;     
				Rect rect = camera.rect;   
				rect.width = scalewidth;   
				rect.height = 1.0f;   
				rect.x = (1.0f - scalewidth) / 2.0f;   
				rect.y = 0;   
				camera.rect = rect;   
} 									
	}
	

}
