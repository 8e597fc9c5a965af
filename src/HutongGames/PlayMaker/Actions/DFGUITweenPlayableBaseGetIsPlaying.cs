using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	/// <summary>
	/// GetProperty, gets the component's IsPlaying property
	/// </summary>
	[ActionCategory( "Daikon Forge GUI - TweenPlayableBase" )]
	[Tooltip( "Gets the component's IsPlaying property" )]
	public sealed class DFGUITweenPlayableBaseGetIsPlaying : FsmStateAction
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
		/// Stores the IsPlaying value
		/// </summary>
		[UIHint(UIHint.Variable)]
		[RequiredField]
		[Tooltip( "Stores the IsPlaying value" )]
		public FsmBool storeIsPlaying;

		/// <summary>
		/// If checked, the action runs each frame.
		/// </summary>
		[Tooltip ("If checked, the action runs each frame.")]
		public bool everyFrame;

		

		/// <summary>
		/// Resolved once in OnEnter, so the per-frame reads skip the component lookup.
		/// </summary>
		dfTweenPlayableBase cachedTarget;

		#endregion

		#region Public methods

		/// <summary>
		/// Resets the current state of this instance
		/// </summary>
		public override void Reset()
		{
			// The reset gives a fresh FsmBool, so the store slot is never null for a newly added
			// action.
			this.cachedTarget = null;
			this.target = null;
			// A new unbound FsmBool. The designer still has to pick a variable, which
			// RequiredField enforces.
			this.storeIsPlaying = new FsmBool();
			this.everyFrame = false;
		}

		/// <summary>
		/// Initializes the state of this instance
		/// </summary>
		public override void OnEnter()
		{
			// An instance on targetComponent wins. Otherwise the first dfTweenPlayableBase on the
			// owner-default GameObject is used.
			this.cachedTarget = this.targetComponent ?? base.Fsm.GetOwnerDefaultTarget( this.target ).GetComponent<dfTweenPlayableBase>();
			// The value is read once on entry, so the variable is current even when everyFrame is
			// off.
			this.storeIsPlaying.Value = this.cachedTarget.IsPlaying;

			// Without everyFrame the action finishes right away and OnUpdate never runs.
			if( !this.everyFrame )
				base.Finish();
		}

		/// <summary>
		/// Continues to monitor (if everyFrame is enabled)
		/// </summary>
		public override void OnUpdate()
		{
			// Each frame overwrites the stored value until the state exits.
			if( this.everyFrame )
				this.storeIsPlaying.Value = this.cachedTarget.IsPlaying;

		}

		/// <summary>
		/// Releases references when exiting state
		/// </summary>
		public override void OnExit()
		{
			// Releases the component so a later entry resolves it again.
			this.cachedTarget = null;
		}

		#endregion

	} // class DFGUITweenPlayableBaseGetIsPlaying

} // namespace HutongGames.PlayMaker.Actions
