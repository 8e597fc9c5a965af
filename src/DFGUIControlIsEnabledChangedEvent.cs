/*
 * Watches a dfControl's enabled state and reports each change to a PlayMaker FSM. While the owning
 * state is active the handler is subscribed. On each change it writes the control and the new bool
 * into bound FSM variables, then sends sendEvent, either locally or as a broadcast.
 */
using HutongGames.PlayMaker;
using UnityEngine;

[ActionCategory("Daikon Forge GUI - Control")]
[Tooltip("Sends an FSM event when a component's IsEnabledChanged event is raised")]
public sealed class DFGUIControlIsEnabledChangedEvent : FsmStateAction
{
	
	private dfControl cachedTarget;
	
	[Tooltip("The dfControl instance")]
	[RequiredField]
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
	public FsmBool _value;

	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		sendEvent = null;
		_control = null;
		_value = null;
	}

	public override void OnEnter()
	{
		// targetComponent overrides the lookup; without it, the dfControl on the target GameObject
		// is used and must exist, because the next line subscribes on it.
		cachedTarget = targetComponent ?? this.Fsm.GetOwnerDefaultTarget( this.target ).GetComponent<dfControl>();
		cachedTarget.IsEnabledChanged += this.OnEventRaised;
	}

	public override void OnExit()
	{
		cachedTarget.IsEnabledChanged -= this.OnEventRaised;
		cachedTarget = null;
	}

	private void OnEventRaised( dfControl control, bool value )
	{
		_control?.Value = control;
		// The null-conditional skips an unbound variable. Both values are stored before sendEvent
		// is fired.
		_value?.Value = value;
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
