#if UNITY_EDITOR || UNITY_STANDALONE
#define PLAYMAKER_ON_PLATFORM
#elif UNITY_ANDROID
#if DF_ANDROID_DEVICE
#define PLAYMAKER_ON_PLATFORM
#endif
#elif UNITY_IPHONE
#define PLAYMAKER_ON_PLATFORM
#endif

using UnityEngine;
using HutongGames.PlayMaker;

// Note: DO NOT put DFGUI classes in a namespace.
// Playmaker doesn't understand namespaces, and will
// not be able to locate the specified component.

/// <summary>
/// Sends an FSM event when a component's TweenStarted event is raised
/// </summary>
[ActionCategory("Daikon Forge GUI - TweenRotation")]
[Tooltip("Sends an FSM event when a component's TweenStarted event is raised")]
public sealed class DFGUITweenRotationTweenStartedEvent : FsmStateAction
{
	#region Private members

	private dfTweenRotation cachedTarget;

	#endregion

	#region Fsm properties

	[Tooltip( "The dfTweenRotation instance" )]
	[CheckForComponent( typeof( dfTweenRotation ) )]
	[RequiredField]
	public FsmOwnerDefault target;

	[Tooltip( "If there is more than one dfTweenRotation component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfTweenRotation targetComponent;

	[RequiredField]
	[Tooltip( "The FSM event to send when the event is raised." )]
	public FsmEvent sendEvent;

	[Tooltip( "If checked, the event will be broadcast globally" )]
	public bool broadcastEvent;

	#endregion

	#region Public Fsm properties

	public bool finishWhenEventFired;

	[UIHint(UIHint.Variable)]
	public FsmObject _sender;

	#endregion

	#region Public methods

	public override void Reset()
	{

		cachedTarget = null;

		target = null;
		sendEvent = null;
		_sender = null;

	}

	public override void OnEnter()
	{
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfTweenRotation>();
		cachedTarget.TweenStarted += OnEventRaised;
	}

	public override void OnExit()
	{
		cachedTarget.TweenStarted -= OnEventRaised;
		cachedTarget = null;
	}

	#endregion

	#region Event handlers

	private void OnEventRaised( dfTweenPlayableBase sender )
	{
		
		this._sender?.Value = sender;
		
		if ( broadcastEvent )
		{
			PlayMakerFSM.BroadcastEvent( this.sendEvent );
		}
		else
		{
			Fsm.Event( this.sendEvent );
		}

		if ( this.finishWhenEventFired )
		{
			this.Finish();
		}

	}

	#endregion

}
