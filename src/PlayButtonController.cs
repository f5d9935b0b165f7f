/*
 * Loads scene index 1 on click.
 */
using UnityEngine;

public class PlayButtonController : MonoBehaviour {

	void OnClick () {

		Application.LoadLevel (1);	
	}
	
}
