using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	/// <summary>
	/// CallMethod, calls the dfTweenRotation.Stop() method.
	/// </summary>
	[ActionCategory( "Daikon Forge GUI - TweenRotation" )]
	public sealed class DFGUITweenRotationCallStop : FsmStateAction
	{

		#region Fields

		/// <summary>
		/// The GameObject containing the dfTweenRotation component
		/// </summary>
		[RequiredField]
		[Tooltip("The GameObject containing the dfTweenRotation component")]
		[CheckForComponentAttribute(typeof(dfTweenRotation))]
		public FsmOwnerDefault target;

		/// <summary>
		/// If there is more than one dfTweenRotation component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.
		/// </summary>
		[Tooltip("If there is more than one dfTweenRotation component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
		public dfTweenRotation targetComponent;

		/// <summary>
		/// If checked, the action runs each frame.
		/// </summary>
		[Tooltip ("If checked, the action runs each frame.")]
		public bool everyFrame;

		

		/// <summary>
		/// Resolved once in OnEnter and reused each frame by CallMethod.
		/// </summary>
		dfTweenRotation cachedTarget;

		#endregion

		#region Public methods

		/// <summary>
		/// Resets the current state of this instance
		/// </summary>
		public override void Reset()
		{
			// Only targetComponent keeps its value across a reset.
			this.cachedTarget = null;
			this.target = null;
			this.everyFrame = false;
		}

		/// <summary>
		/// The single place where the component is called, shared by OnEnter and OnUpdate.
		/// </summary>
		void CallMethod()
		{
			// Call the native method
			this.cachedTarget.Stop(  );
		}

		/// <summary>
		/// Executes the method when the state is first initialized
		/// </summary>
		public override void OnEnter()
		{
			// An instance on targetComponent wins. Otherwise the first dfTweenRotation on the
			// owner-default GameObject is used.
			this.cachedTarget = this.targetComponent ?? base.Fsm.GetOwnerDefaultTarget( this.target ).GetComponent<dfTweenRotation>();
			// Stop is always called once on entry, whatever everyFrame is set to.
			this.CallMethod();

			// Without everyFrame the action finishes after the single call.
			if( !this.everyFrame )
				base.Finish();
		}

		/// <summary>
		/// Continues to monitor (if everyFrame is enabled)
		/// </summary>
		public override void OnUpdate()
		{
			// With everyFrame, Stop is called again every frame while the state is active.
			if( this.everyFrame )
				this.CallMethod();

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

	} // class DFGUITweenRotationCallStop

} // namespace HutongGames.PlayMaker.Actions
