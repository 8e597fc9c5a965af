using HutongGames.PlayMaker;
using UnityEngine;

/// <summary>
/// Action that calls Pause on a dfTweenVector4, once on entering the state or every frame while the
/// state is active when everyFrame is set.
/// </summary>
[ActionCategory("Daikon Forge GUI - TweenVector4")]
public sealed class DFGUITweenVector4CallPause : FsmStateAction {

	/// <summary>
	/// The GameObject containing the dfTweenVector4 component
	/// </summary>
	[RequiredField, CheckForComponent( typeof( dfTweenVector4 ) ), Tooltip("The GameObject containing the dfTweenVector4 component")]
	public FsmOwnerDefault target;

	/// <summary>
	/// If there is more than one dfTweenVector4 component on the GameObject, drag the specific instance onto this slot.
	/// Leave blank otherwise.
	/// </summary>
	[Tooltip("If there is more than one dfTweenVector4 component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfTweenVector4 targetComponent;

	/// <summary>
	///  If checked, the action runs every frame. The method will be called immediately, then again every frame until we exit the state.
	/// </summary>
	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;


	/// <summary>
	/// Resolved on entering the state and cleared on exit, so the action holds no reference between
	/// state activations.
	/// </summary>
	private dfTweenVector4 cachedTarget;

    public override void Reset() {

        this.cachedTarget = null;
        this.target = null;
        this.everyFrame = false;
	
	}
	
	public override void OnEnter() {

		// An explicitly assigned component takes priority over a lookup, which picks whichever
		// dfTweenVector4 GetComponent returns first on the owner target.
		this.cachedTarget = this.targetComponent ?? this.Fsm.GetOwnerDefaultTarget( this.target ).GetComponent<dfTweenVector4>();
		this.cachedTarget.Pause();

		// Without everyFrame the action finishes right away, so OnUpdate never runs for it.
		if (!this.everyFrame)
			this.Finish();
	}
	
	public override void OnUpdate() {

		if (this.everyFrame) 
			this.cachedTarget.Pause();

	}

	public override void OnExit() {

        this.cachedTarget = null;

	}

}
