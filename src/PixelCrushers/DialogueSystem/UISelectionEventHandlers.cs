using UnityEngine;
using UnityEngine.EventSystems;

namespace PixelCrushers.DialogueSystem
{
	/// <summary>
	/// The method signature for usable object selection handlers.
	/// </summary>
	public delegate void SelectedUsableObjectDelegate(Usable usable);

	/// <summary>
	/// The method signature for usable object deselection handlers.
	/// </summary>
	public delegate void DeselectedUsableObjectDelegate(Usable usable);
}
