using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	/// <summary>
	/// GetProperty, gets the component's TweenName property
	/// </summary>
	[ActionCategory( "Daikon Forge GUI - TweenPlayableBase" )]
	[Tooltip( "Gets the component's TweenName property" )]
	public sealed class DFGUITweenPlayableBaseGetTweenName : FsmStateAction
	{

		#region Fields

		/// <summary>
		/// The GameObject containing the dfTweenPlayableBase instance
		/// </summary>
		[RequiredField]
		[CheckForComponentAttribute(typeof(dfTweenPlayableBase))]
		[Tooltip( "The GameObject containing the dfTweenPlayableBase instance" )]
		public FsmOwnerDefault target;

		/// <summary>
		/// If there is more than one dfTweenPlayableBase component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.
		/// </summary>
		[Tooltip("If there is more than one dfTweenPlayableBase component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
		public dfTweenPlayableBase targetComponent;

		/// <summary>
		/// Stores the TweenName value
		/// </summary>
		[RequiredField]
		[UIHint(UIHint.Variable)]
		[Tooltip("Stores the TweenName value")]
		public FsmString storeTweenName;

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
			// The reset gives a fresh FsmString, so the store slot is never null for a newly added
			// action.
			this.cachedTarget = null;
			this.target = null;
			// A new unbound FsmString. RequiredField makes the designer bind a variable.
			this.storeTweenName = new FsmString();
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
			// The value is read once on entry, so the variable holds the name even when everyFrame
			// is off.
			this.storeTweenName.Value = this.cachedTarget.TweenName;

			// Without everyFrame the action finishes right away and OnUpdate never runs.
			if( !this.everyFrame )
				base.Finish();
		}

		/// <summary>
		/// Continues to monitor (if everyFrame is enabled)
		/// </summary>
		public override void OnUpdate()
		{
			// Each frame copies the name again, picking up renames made elsewhere while the state
			// is active.
			if( this.everyFrame )
				this.storeTweenName.Value = this.cachedTarget.TweenName;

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

	} // class DFGUITweenPlayableBaseGetTweenName

} // namespace HutongGames.PlayMaker.Actions
