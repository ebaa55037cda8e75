// Stand-in for Unity Standard Assets' image effects: the camera antialiasing effect, a component that is on or off.
namespace UnityStandardAssets.ImageEffects
{
    public class Antialiasing : UnityEngine.MonoBehaviour { }
}
