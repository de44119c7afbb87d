// Stand-in for the PlayMaker state machine: only what the two actions use. Not PlayMaker.
using System;

namespace HutongGames.PlayMaker
{
	public abstract class FsmStateAction {
		public Fsm Fsm;
		public abstract void Reset();
		public abstract void OnUpdate();
	}

	public class Fsm {
		public FsmEvent LastEvent; // the last event sent, for the host to see
		public void Event(FsmEvent fsmEvent) { if (fsmEvent != null) LastEvent = fsmEvent; }
	}

	public class FsmEvent { public string Name; }
	public class FsmBool { public bool Value; }
	public class FsmString {
		public string Value;
		public static implicit operator FsmString(string value) => new FsmString { Value = value };
	}

	public enum UIHint { Variable }
	public class UIHintAttribute : Attribute { public UIHintAttribute(UIHint hint) { } }
	public class ActionCategoryAttribute : Attribute { public ActionCategoryAttribute(string category) { } }
	public class TooltipAttribute : Attribute { public TooltipAttribute(string text) { } }
	public class RequiredFieldAttribute : Attribute { }
}
