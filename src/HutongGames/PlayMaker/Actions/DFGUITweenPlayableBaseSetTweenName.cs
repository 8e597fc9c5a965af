using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	/// <summary>
	/// SetProperty, sets the component's TweenName property
	/// </summary>
	[ActionCategory( "Daikon Forge GUI - TweenPlayableBase" )]
	[Tooltip( "Sets the component's TweenName property" )]
	public sealed class DFGUITweenPlayableBaseSetTweenName : FsmStateAction
	{

		#region Fields

		/// <summary>
		/// The GameObject containing the dfTweenPlayableBase instance
		/// </summary>
		[Tooltip( "The GameObject containing the dfTweenPlayableBase instance" )]
		[RequiredField]
		[CheckForComponentAttribute(typeof(dfTweenPlayableBase))]
		public FsmOwnerDefault target;

		/// <summary>
		/// If there is more than one dfTweenPlayableBase component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.
		/// </summary>
		[Tooltip("If there is more than one dfTweenPlayableBase component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
		public dfTweenPlayableBase targetComponent;

		/// <summary>
		/// Stores the TweenName value
		/// </summary>
		[Tooltip("Stores the TweenName value")]
		[RequiredField]
		public FsmString storeTweenName;

		/// <summary>
		/// If checked, the action runs each frame.
		/// </summary>
		[Tooltip ("If checked, the action runs each frame.")]
		public bool everyFrame;

		/// <summary>
		/// If checked, resets the value of TweenName when exiting.
		/// </summary>
		[Tooltip("If checked, resets the value of TweenName when exiting.")]
		public bool resetOnExit;

		

		/// <summary>
		/// Holds the name from before this action wrote to it. It is filled only when resetOnExit
		/// is checked.
		/// </summary>
		string _previousValue;
		/// <summary>
		/// Resolved once in OnEnter and reused by OnUpdate and OnExit.
		/// </summary>
		dfTweenPlayableBase cachedTarget;

		#endregion

		#region Public methods

		/// <summary>
		/// Resets the current state of this instance
		/// </summary>
		public override void Reset()
		{
			// All fields except targetComponent go back to defaults, including the saved name.
			this.cachedTarget = null;
			this.target = null;
			// Clears the saved name so a reused action cannot restore a name captured on an
			// earlier entry.
			this._previousValue = null;
			this.storeTweenName = new FsmString();
			this.everyFrame = false;
			this.resetOnExit = false;
		}

		/// <summary>
		/// Occurs when the action state is entered
		/// </summary>
		public override void OnEnter()
		{
			// An instance on targetComponent wins. Otherwise the first dfTweenPlayableBase on the
			// owner-default GameObject is used.
			this.cachedTarget = this.targetComponent ?? base.Fsm.GetOwnerDefaultTarget( this.target ).GetComponent<dfTweenPlayableBase>();

			// The old name must be captured before the write below, or the restore in OnExit would
			// put back the new name.
			if( this.resetOnExit )
				this._previousValue = this.cachedTarget.TweenName;

			// The name is written once on entry, so the assignment happens even when everyFrame is
			// off.
			this.cachedTarget.TweenName = this.storeTweenName.Value;

			// Without everyFrame the action finishes right away. OnExit still runs when the state
			// is left, so resetOnExit still applies.
			if( !this.everyFrame )
				base.Finish();
		}

		/// <summary>
		/// Continues to monitor (if everyFrame is enabled)
		/// </summary>
		public override void OnUpdate()
		{
			// Each frame reapplies storeTweenName, so changes to the variable or to the name made
			// elsewhere are overwritten.
			if( this.everyFrame )
				this.cachedTarget.TweenName = this.storeTweenName.Value;

		}

		/// <summary>
		/// Releases references when exiting state
		/// </summary>
		public override void OnExit()
		{
			// The name is restored only when resetOnExit is checked. Example: if the name was "A"
			// on entry and was set to "B", exiting sets it back to "A".
			if( this.resetOnExit )
				this.cachedTarget.TweenName = this._previousValue;

			// Clearing the saved name after the restore keeps the next entry from reusing it.
			this._previousValue = null;
			this.cachedTarget = null;
		}

		#endregion

	} // class DFGUITweenPlayableBaseSetTweenName

} // namespace HutongGames.PlayMaker.Actions
