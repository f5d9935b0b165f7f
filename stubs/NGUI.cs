// Stand-in for the NGUI widgets that src/ uses: scripts on widget objects, with the members it calls.
// A press on a widget reaches its object's scripts as OnClick, sent by the host program.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour { }

public class UIToggle : MonoBehaviour
{
	public bool value;
}
