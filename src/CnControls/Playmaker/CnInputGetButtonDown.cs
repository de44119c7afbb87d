/*
 * A PlayMaker action that, on each state update, asks CnInputManager whether the named button went
 * down this frame, sends SendEvent when it did, and writes the result to StoreResult.
 */
using UnityEngine;

using HutongGames.PlayMaker;


namespace CnControls.Playmaker
{
	[ActionCategory("CnInput")]
	[Tooltip("Sends an Event when a Button is pressed.")]

	public class CnInputGetButtonDown : FsmStateAction
	{
		[RequiredField]
		[Tooltip("The name of the button. Set in the Unity Input Manager.")]
		public FsmString ButtonName;
		
		[Tooltip("Event to send if the button is pressed.")]
		public FsmEvent SendEvent;
		
		[UIHint(UIHint.Variable)]
		[Tooltip("Set to True if the button is pressed.")]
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
			var result =CnInputManager.GetButtonDown(ButtonName.Value);
			
			if(result) Fsm.Event(SendEvent);
			
			StoreResult.Value = result;
		}
	}
}
