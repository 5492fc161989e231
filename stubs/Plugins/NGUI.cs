// Stand-in for the NGUI widgets the game scripts call (not NGUI's code): each keeps the value a
// screen would show; the host sets sliders and checkboxes as a finger would.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISlider : MonoBehaviour
{
	public float sliderValue;
}

public class UISprite : MonoBehaviour
{
	public string spriteName = "";
}

public class UICheckbox : MonoBehaviour
{
	public bool isChecked;
}

public static class NGUITools
{
	public static float soundVolume = 1f;
}
