// Stand-in for the NGUI widgets the menus use: they hold their values, and nothing is drawn.
using UnityEngine;

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state)
	{
		go.SetActive(state);
	}
}

public class UISlider : MonoBehaviour
{
	public float sliderValue;
}

public class UISprite : MonoBehaviour
{
	public string spriteName;
}

public class UILabel : MonoBehaviour
{
	public string text;
}
