using System;
using HutongGames.PlayMaker;
using UnityEngine;

[ActionCategory("Daikon Forge GUI - TweenVector4")]
[Tooltip( "Sends an FSM event when a component's TweenStarted event is raised" )]
public sealed class DFGUITweenVector4TweenStartedEvent : FsmStateAction {

	 /// <summary>
	/// The dfTweenVector4 instance
	/// </summary>
	[RequiredField, CheckForComponent( typeof( dfTweenVector4 ) ), Tooltip("The dfTweenVector4 instance")]
	public FsmOwnerDefault target;

	/// <summary>
	/// If there is more than one dfTweenVector4 component on the GameObject, drag the specific instance onto this slot.
	/// Leave blank otherwise.
	/// </summary>
	[Tooltip("If there is more than one dfTweenVector4 component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfTweenVector4 targetComponent;

	/// <summary>
	/// The event to send when the TweenStarted event is raised
	/// </summary>
	[RequiredField, Tooltip("The FSM event to send when the event is raised.")]
	public FsmEvent sendEvent;

	/// <summary>
	/// If checked, the event will be broadcast globally
	/// </summary>
	[Tooltip("If checked, the event will be broadcast globally")]
	public bool broadcastEvent;

	/// <summary>
	/// If checked, the state will finish when the event is fired.
	/// </summary>
	public bool finishWhenEventFired;


	/// <summary>
	/// Receives the tween that raised the event, so later actions can read which component fired.
	/// </summary>
	[UIHint(UIHint.Variable)]
	public FsmObject _sender;
	

	/// <summary>
	/// Holds the component the handler is subscribed to; OnExit needs this same instance to
	/// unsubscribe.
	/// </summary>
	private dfTweenVector4 cachedTarget;


	/// <summary>
	/// The action's default parameter values
	/// </summary>
	public override void Reset() {

		this.cachedTarget = null;
		this.target = null;
		this.sendEvent = null;

		this._sender = null;
	
	}


	/// <summary>
	/// Performed when entering the state
	/// </summary>
	public override void OnEnter() {

		this.cachedTarget = this.targetComponent ?? this.Fsm.GetOwnerDefaultTarget( this.target ).GetComponent<dfTweenVector4>();
		// The action stays active without finishing, so the handler keeps listening until the
		// state exits or finishWhenEventFired ends it.
		this.cachedTarget.TweenStarted += this.OnEventRaised;

	}


	/// <summary>
	/// Performed when exiting the state
	/// </summary>
	public override void OnExit() {

		// Unsubscribing here stops a tween that outlives this state from sending events into a
		// state that is no longer active.
		this.cachedTarget.TweenStarted -= this.OnEventRaised;
		this.cachedTarget = null;
	
	}


	/// <summary>
	/// Event handler to handle the event raised by cachedTarget
	/// </summary>
	private void OnEventRaised(dfTweenPlayableBase sender) {

		// Stored before the event is sent so that any state reacting to sendEvent already sees the
		// sender.
		this._sender?.Value = sender;

		if (this.broadcastEvent) {
			// Broadcast reaches every PlayMaker FSM; the other branch only reaches the FSM that
			// owns this action.
			PlayMakerFSM.BroadcastEvent(this.sendEvent);
		} else {
			this.Fsm.Event( this.sendEvent );
		}

		if (this.finishWhenEventFired) {
			this.Finish();
		}

	}

}
