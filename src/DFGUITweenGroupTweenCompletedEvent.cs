using System;

using HutongGames.PlayMaker;

using UnityEngine;

using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

/// <summary>
/// Sends an FSM event when a component's TweenCompleted event is raised
/// </summary>
[ActionCategory("Daikon Forge GUI - TweenGroup")]
[Tooltip("Sends an FSM event when a component's TweenCompleted event is raised")]
public sealed class DFGUITweenGroupTweenCompletedEvent : FsmStateAction
{
	#region Variables
	private dfTweenGroup cachedTarget;

	#endregion

	#region FSM Action Parameters

	/// <summary>
	/// The dfTweenGroup instance
	/// </summary>
	[RequiredField]
	[CheckForComponent(typeof(dfTweenGroup))]
	[Tooltip("The dfTweenGroup instance")]
	public FsmOwnerDefault target;

	/// <summary>
	/// If there is more than one dfTweenGroup component on the GameObject, drag the
	/// specific instance onto this slot. Leave blank otherwise.
	/// </summary>
	[Tooltip( "If there is more than one dfTweenGroup component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise." )]
	public dfTweenGroup targetComponent;

	/// <summary>
	/// The FSM event to send when the event is raised.
	/// </summary>
	[RequiredField]
	[Tooltip("The FSM event to send when the event is raised.")]
	public FsmEvent sendEvent;

	/// <summary>
	/// If checked, the event will be broadcast globally
	/// </summary>
	[Tooltip("If checked, the event will be broadcast globally")]
	public bool broadcastEvent;
	/// <summary>
	/// When true the action finishes after the first completion it forwards; otherwise it keeps
	/// listening until the state exits.
	/// </summary>
	public bool finishWhenEventFired = false;

	/// <summary>
	/// Optional; when a variable is bound it receives the tween that completed.
	/// </summary>
	[UIHint( UIHint.Variable )]
	public FsmObject _sender;

	#endregion

	#region FSM Action Methods

	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		sendEvent = null;
		_sender = null;
	}

	public override void OnEnter()
	{
		// targetComponent wins when assigned; otherwise the first dfTweenGroup on the target
		// GameObject is watched.
		cachedTarget = targetComponent ?? this.Fsm.GetOwnerDefaultTarget( this.target ).GetComponent<dfTweenGroup>();

		// The action stays active with no Finish here, so the state keeps listening until the
		// event arrives or the state exits.
		cachedTarget.TweenCompleted += OnEventRaised;
	}

	public override void OnExit()
	{
		// The handler must be removed before the reference is cleared, or the group would keep
		// calling this action after the state has left.
		cachedTarget.TweenCompleted -= OnEventRaised;

		cachedTarget = null;
	}

	/// <summary>
	/// Runs each time the group raises TweenCompleted while subscribed; the sender is stored first
	/// so the event's target state can read it.
	/// </summary>
	private void OnEventRaised( dfTweenPlayableBase sender )
	{
		if ( _sender != null )
		{
			_sender.Value = sender;
		}

		// Broadcast reaches every FSM; otherwise only this action's own FSM receives the event.
		if ( broadcastEvent == true )
		{
			PlayMakerFSM.BroadcastEvent( sendEvent );
		}
		else
		{
			Fsm.Event( sendEvent );
		}

		if ( finishWhenEventFired == true )
		{
			Finish();
		}
	}

	#endregion
}
