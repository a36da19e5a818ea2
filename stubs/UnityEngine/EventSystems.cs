// Stand-in for Unity's event systems (not Unity's code): the namespace that a using in src/ names;
// the host delivers clicks itself, so nothing here is called.
namespace UnityEngine.EventSystems
{
	public class EventSystem : MonoBehaviour
	{
	}
}
