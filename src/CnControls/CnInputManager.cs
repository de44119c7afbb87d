/*
 * Forwards button-down and button-up queries straight to Input, keeping no state of its own.
 */
using UnityEngine;

namespace CnControls
{
	public static class CnInputManager
	{
		public static bool GetButtonDown(string buttonName)
		{
			return Input.GetButtonDown(buttonName);
		}

		public static bool GetButtonUp(string buttonName)
		{
			return Input.GetButtonUp(buttonName);
		}
	}
}
