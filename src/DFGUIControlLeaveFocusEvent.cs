/*
 * Forwards a dfControl's LeaveFocus event to a PlayMaker FSM, but only between OnEnter and OnExit
 * of the owning state. Each event records the control in an FsmObject variable and keeps the focus
 * arguments on the action. It then sends sendEvent locally or globally and can finish the action.
 */
using HutongGames.PlayMaker;
using UnityEngine;

[ActionCategory("Daikon Forge GUI - Control")]
[Tooltip("Sends an FSM event when a component's LeaveFocus event is raised")]
public sealed class DFGUIControlLeaveFocusEvent : FsmStateAction
{
	
	private dfControl cachedTarget;
	
	[RequiredField]
	[Tooltip("The dfControl instance")]
	[CheckForComponent( typeof( dfControl ) )]
	public FsmOwnerDefault target;
	
	[Tooltip("If there is more than one dfControl component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfControl targetComponent;

	[RequiredField]
	[Tooltip("The FSM event to send when the event is raised.")]
	public FsmEvent sendEvent;

	[Tooltip("If checked, the event will be broadcast globally")]
	public bool broadcastEvent;

	public bool finishWhenEventFired;

	// Storage for the raised control
	[UIHint(UIHint.Variable)]
	public FsmObject _control;

	// Storage for the raised event args
	[UIHint(UIHint.Variable)]
	public object _args;

	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		sendEvent = null;
		_control = null;
		_args = null;
	}

	public override void OnEnter()
	{
		// The control is resolved on each state entry, so a changed target takes effect the next
		// time the state is entered.
		cachedTarget = targetComponent ?? this.Fsm.GetOwnerDefaultTarget( this.target ).GetComponent<dfControl>();
		cachedTarget.LeaveFocus += this.OnEventRaised;
	}

	public override void OnExit()
	{
		// Unsubscribing before clearing cachedTarget matters: in the reverse order the removal
		// would act on null.
		cachedTarget.LeaveFocus -= this.OnEventRaised;
		cachedTarget = null;
	}

	private void OnEventRaised( dfControl control, dfFocusEventArgs args )
	{
		_control?.Value = control;
		// The focus arguments are kept as a plain object, not in an FSM variable.
		_args = args;
		if( this.broadcastEvent )
		{
			PlayMakerFSM.BroadcastEvent( this.sendEvent );
		}
		else
		{
			this.Fsm.Event( this.sendEvent );
		}
		if( finishWhenEventFired )
			Finish();
	}

}
