using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	/// <summary>
	/// Event, sends an FSM event when a component's TweenStopped event is raised
	/// </summary>
	[ActionCategory( "Daikon Forge GUI - TweenGroup" )]
	[Tooltip( "Sends an FSM event when a component's TweenStopped event is raised" )]
	public sealed class DFGUITweenGroupTweenStoppedEvent : FsmStateAction
	{

		#region Fields

		/// <summary>
		/// The dfTweenGroup instance
		/// </summary>
		[RequiredField]
		[CheckForComponentAttribute(typeof(dfTweenGroup))]
		[Tooltip("The dfTweenGroup instance")]
		public FsmOwnerDefault target;

		/// <summary>
		/// If there is more than one dfTweenGroup component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.
		/// </summary>
		[Tooltip("If there is more than one dfTweenGroup component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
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
		[Tooltip( "If checked, the event will be broadcast globally" )]
		public bool broadcastEvent;

		/// <summary>
		/// If checked, the action ends after the event is sent
		/// </summary>
		public bool finishWhenEventFired;

		/// <summary>
		/// Stores the event sender
		/// </summary>
		[UIHint(UIHint.Variable)]
		public FsmObject _sender;

		/// <summary>
		/// Keeps the exact instance subscribed in OnEnter, so OnExit removes the handler from that
		/// same component.
		/// </summary>
		dfTweenGroup cachedTarget;

		#endregion

		#region Public methods

		/// <summary>
		/// Resets this instance when reused.
		/// </summary>
		public override void Reset()
		{
			// The inspector choices targetComponent, broadcastEvent and finishWhenEventFired are
			// left as they are on reset.
			this.cachedTarget = null;
			this.target = null;
			this.sendEvent = null;
			this._sender = null;

		}

		/// <summary>
		/// Starts listening for the event
		/// </summary>
		public override void OnEnter()
		{
			// An instance dragged onto targetComponent takes priority. Otherwise the first
			// dfTweenGroup on the owner-default GameObject is used.
			this.cachedTarget = this.targetComponent ?? base.Fsm.GetOwnerDefaultTarget(this.target).GetComponent<dfTweenGroup>();
			// The subscription lasts only while the state is active. It is paired with the removal
			// in OnExit.
			this.cachedTarget.TweenStopped += this.OnEventRaised;
		}

		/// <summary>
		/// Stops listening for the event
		/// </summary>
		public override void OnExit()
		{
			// Unsubscribe before clearing the reference. Otherwise stopped tweens would keep
			// signalling this FSM after exit, and handlers would pile up across re-entries.
			this.cachedTarget.TweenStopped -= this.OnEventRaised;
			// Dropped so the action holds no component between state visits.
			this.cachedTarget = null;
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Handler for the underlying notification event
		/// </summary>
		void OnEventRaised( dfTweenPlayableBase sender )
		{
			// Propagate event sender
			this._sender?.Value = sender;

			// A broadcast reaches every FSM. Otherwise only the FSM that owns this action receives
			// sendEvent.
			if( this.broadcastEvent )
				PlayMakerFSM.BroadcastEvent( this.sendEvent );
			else
				base.Fsm.Event( this.sendEvent );

			// While unchecked, the action keeps listening and sends sendEvent on every
			// TweenStopped until the state exits.
			if( this.finishWhenEventFired )
				base.Finish();
		}

		#endregion

	} // class DFGUITweenGroupTweenStoppedEvent

} // namespace HutongGames.PlayMaker.Actions
