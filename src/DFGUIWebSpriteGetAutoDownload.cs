using HutongGames.PlayMaker;
using UnityEngine;

/// <summary>
/// Copies a dfWebSprite's AutoDownload flag into an FSM bool, once or every frame while the state
/// is active.
/// </summary>
[Tooltip("Gets the component's AutoDownload property")]
[ActionCategory("Daikon Forge GUI - WebSprite")]
public sealed class DFGUIWebSpriteGetAutoDownload : FsmStateAction {

	/// <summary>
	/// The GameObject containing the dfWebSprite instance
	/// </summary>
	[RequiredField, CheckForComponent( typeof( dfWebSprite ) ), Tooltip("The GameObject containing the dfWebSprite instance")]
	public FsmOwnerDefault target;

	/// <summary>
	/// If there is more than one dfWebSprite component on the GameObject, drag the specific instance onto this slot.
	/// Leave blank otherwise.
	/// </summary>
	[Tooltip("If there is more than one dfWebSprite component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfWebSprite targetComponent;

	/// <summary>
	/// Stores the value
	/// </summary>
	[UIHint(UIHint.Variable), Tooltip("Stores the AutoDownload value")]
	[RequiredField]
	public FsmBool storeAutoDownload;

	/// <summary>
	/// If checked, the value will be stored once when the state is first entered, then every frame until we exit the state.
	/// </summary>
	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;


	private dfWebSprite cachedTarget;


	/// <summary>
	/// The action's default parameter values
	/// </summary>
	public override void Reset() {

		this.cachedTarget = null;
		this.target = null;

		// A fresh FsmBool replaces any variable binding, so the designer must pick the variable to
		// store into again after a reset.
		this.storeAutoDownload = new FsmBool();
		this.everyFrame = false;

	}


	/// <summary>
	/// Performed when entering the state
	/// </summary>
	public override void OnEnter() {

		// An explicitly assigned component takes priority over a lookup, which picks whichever
		// dfWebSprite GetComponent returns first on the owner target.
		this.cachedTarget = this.targetComponent ?? this.Fsm.GetOwnerDefaultTarget( this.target ).GetComponent<dfWebSprite>();
		this.storeAutoDownload.Value = this.cachedTarget.AutoDownload;

		// Without everyFrame the action finishes right away, so the stored value is a single
		// snapshot taken on entry.
		if (!this.everyFrame)
			this.Finish();

	}


	/// <summary>
	/// Performed every frame when the state is active
	/// </summary>
	public override void OnUpdate() {

		if (this.everyFrame) {

			this.storeAutoDownload.Value = this.cachedTarget.AutoDownload;

		}

	}
	
	
	/// <summary>
	/// Performed when exiting the state
	/// </summary>
	public override void OnExit() {

		this.cachedTarget = null;

	}

}
