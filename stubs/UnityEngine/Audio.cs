// Stand-in for Unity's audio mixer (not Unity's code): no sound, a snapshot only logs its transition.
namespace UnityEngine.Audio
{
	public class AudioMixerSnapshot : Object
	{
		public AudioMixerSnapshot(string name) => this.name = name;

		public void TransitionTo(float timeToReach) => Debug.Log($"Snapshot {name} in {timeToReach} s");
	}
}
