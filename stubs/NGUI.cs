// Stand-in for the NGUI library (not the library itself): the widgets and the helper that the scripts
// use, with only the members they call. Nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour { }

public class UISlider : MonoBehaviour
{
	float mValue;

	// From 0 to 1.
	public float value { get { return mValue; } set { mValue = Mathf.Clamp01 (value); } }
}

public class UIScrollBar : MonoBehaviour
{
	float mSize;

	// From 0 to 1.
	public float barSize { get { return mSize; } set { mSize = Mathf.Clamp01 (value); } }
}

static public class NGUITools
{
	// A whole number from min to max, both included.
	static public int RandomRange (int min, int max) { return Random.Range (min, max + 1); }
}
