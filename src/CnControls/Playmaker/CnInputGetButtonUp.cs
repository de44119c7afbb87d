/*
 * A PlayMaker action that checks CnInputManager on each update for a release of the named button
 * this frame, sends SendEvent if there was one, and then stores the result.
 */
using UnityEngine;

using HutongGames.PlayMaker;

namespace CnControls.Playmaker
{
	[ActionCategory("CnInput")]
	[Tooltip("Sends an Event when a Button is released.")]

	public class CnInputGetButtonUp : FsmStateAction
	{
		[RequiredField]
		[Tooltip("The name of the button. Set in the Cn Input README file.")]
		public FsmString ButtonName;
		
		[Tooltip("Event to send if the button is released.")]
		public FsmEvent SendEvent;
		
		[UIHint(UIHint.Variable)]
		[Tooltip("Set to True if the button is released.")]
		public FsmBool StoreResult;
		
		public override void Reset()
		{
			// Restores the default button name and clears the event and the output variable.
			ButtonName = "Fire1";
			SendEvent = null;
			StoreResult = null;
		}
		
		public override void OnUpdate()
		{	
			var result =CnInputManager.GetButtonUp(ButtonName.Value);
			
			// The event is sent before the result is written to StoreResult.
			if(result) Fsm.Event(SendEvent);
			
			StoreResult.Value = result;
		}
	}
}
