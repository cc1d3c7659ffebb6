// Stand-in for EasyTouch's Gesture: the parameter type of touch handlers; no gesture is ever raised.
namespace HedgehogTeam.EasyTouch
{
    public class Gesture
    {
    }
}
