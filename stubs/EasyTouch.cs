// Stand-in for EasyTouch: the switch for touch input and the gesture it hands to listeners.
public class EasyTouch
{
	public static bool enabled = true;

	public static void SetEnabled(bool enable) => enabled = enable;
}

public class Gesture
{
	public int touchCount;
}
