/*
 * Unpauses and hides the pause panel, which it finds by its uiroot1 tag on each click.
 */
using UnityEngine;

public class ResumeButtonController : MonoBehaviour {

	GameObject uiroot1;
	void OnClick () {
		Time.timeScale=1f;
		uiroot1=GameObject.FindGameObjectWithTag("uiroot1");
		uiroot1.SetActive(false);
		}
	
}
