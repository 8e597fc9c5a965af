/*
 * Bridges a dfTweenColor32 component's TweenStarted notification into PlayMaker. Entering the
 * state subscribes a handler and leaving it unsubscribes it. Each notification stores the sender
 * and fires the configured FSM event, and can optionally finish the action.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;

[ActionCategory("Daikon Forge GUI - TweenColor32" )]
[Tooltip("Sends an FSM event when a component's TweenStarted event is raised")]

public sealed class DFGUITweenColor32TweenStartedEvent : FsmStateAction
{
	
	private dfTweenColor32 cachedTarget;
	
	[Tooltip("The dfTweenColor32 instance")]
	[CheckForComponent(typeof(dfTweenColor32))]
	[RequiredField()]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfTweenColor32 component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfTweenColor32 targetComponent;
			
	[Tooltip("The FSM event to send when the event is raised.")]
	[RequiredField()]
	public FsmEvent sendEvent;

	[Tooltip("If checked, the event will be broadcast globally")]
	public bool broadcastEvent;
	
	public bool finishWhenEventFired;

	[UIHint(UIHint.Variable)]
	public FsmObject _sender;

	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		sendEvent = null;
		_sender = null;
	}

	public override void OnEnter()
	{
		// An explicitly assigned component wins; otherwise the dfTweenColor32 found on the
		// owner-default GameObject is used.
		cachedTarget = ( targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfTweenColor32>() );

		cachedTarget.TweenStarted += new TweenNotification( OnEventRaised );
	}

	public override void OnExit()
	{
		// A new delegate over the same method compares equal, so this removes the handler that was
		// added on entry.
		cachedTarget.TweenStarted -= new TweenNotification( OnEventRaised );
		cachedTarget = null;
	}
	
	private void OnEventRaised( dfTweenPlayableBase sender )
	{
	    // The sender is stored before the event is sent, so states reacting to the event can read
	    // it; this is skipped when no variable is bound.
	    _sender?.Value = sender;

		if( broadcastEvent )
		{
			PlayMakerFSM.BroadcastEvent( sendEvent );
		}
		else
		{
			Fsm.Event( sendEvent );
		}

		if( finishWhenEventFired )
		{
			Finish();
		}
	}
	
}
