// Stand-in for NGUI: a label, a slider and the alpha tween, kept as values; nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
	public Color color = Color.white;
}

public class UISlider : MonoBehaviour
{
	public float value = 1;
}

/// <summary>Moves value from `from` to `to` over `duration` seconds, then stays.</summary>
public class TweenAlpha : MonoBehaviour
{
	public float from = 1, to = 1, duration = 1, value = 1;
	float factor;

	void Update()
	{
		if (factor < 1)
		{
			factor = System.Math.Min(1, factor + Time.deltaTime / duration);
			value = from + (to - from) * factor;
		}
	}
}
