// Stand-in for the Unity engine: only what the plugin uses.
namespace UnityEngine
{
    public class MonoBehaviour
    {
    }
}
