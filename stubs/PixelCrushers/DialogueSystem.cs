// Stand-in for the PixelCrushers Dialogue System (not its code): the run's variables and a
// conversation start that only logs its title, since no dialogue database exists here.
using System.Collections.Generic;
using UnityEngine;

namespace PixelCrushers.DialogueSystem
{
	public struct LuaValue
	{
		internal object value;

		/// <summary>True only for a stored true; unset is false.</summary>
		public bool AsBool => value is true;
	}

	public static class DialogueLua
	{
		static readonly Dictionary<string, object> variables = new Dictionary<string, object>();

		public static void SetVariable(string variable, object value) => variables[variable] = value;

		public static LuaValue GetVariable(string variable) => new LuaValue { value = variables.GetValueOrDefault(variable) };
	}

	public static class DialogueManager
	{
		public static void StartConversation(string title) => Debug.Log($"Conversation: {title}");
	}

	public class Usable : MonoBehaviour
	{
	}
}
