// Stand-in for the EasyTouch plug-in (Hedgehog Team): the touch events the game subscribes to; no device sends touches here.
public class Gesture
{
}

public class EasyTouch
{
    public delegate void TouchStartHandler(Gesture gesture);
    public delegate void TouchUpHandler(Gesture gesture);

    public static event TouchStartHandler On_TouchStart;
    public static event TouchUpHandler On_TouchUp;
}
