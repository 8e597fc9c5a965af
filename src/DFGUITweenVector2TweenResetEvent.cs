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
/// Sends an FSM event when a component's TweenReset event is raised
/// </summary>
[ActionCategory("Daikon Forge GUI - TweenVector2")]
[Tooltip("Sends an FSM event when a component's TweenReset event is raised")]
public sealed class DFGUITweenVector2TweenResetEvent : FsmStateAction
{
	#region Private members

	private dfTweenVector2 cachedTarget;

	#endregion

	#region Fsm properties

	[Tooltip( "The dfTweenVector2 instance" )]
	[RequiredField]
	[CheckForComponent( typeof( dfTweenVector2 ) )]
	public FsmOwnerDefault target;

	[Tooltip( "If there is more than one dfTweenVector2 component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfTweenVector2 targetComponent;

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
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfTweenVector2>();
		cachedTarget.TweenReset += OnEventRaised;
	}

	public override void OnExit()
	{
		cachedTarget.TweenReset -= OnEventRaised;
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
