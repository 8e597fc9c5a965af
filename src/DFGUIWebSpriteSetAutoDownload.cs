using HutongGames.PlayMaker;
using UnityEngine;

/// <summary>
/// Writes an FSM bool into a dfWebSprite's AutoDownload flag, optionally putting the old value back
/// when the state exits.
/// </summary>
[Tooltip("Sets the component's AutoDownload property")]
[ActionCategory("Daikon Forge GUI - WebSprite")]
public sealed class DFGUIWebSpriteSetAutoDownload : FsmStateAction {
	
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
	/// The value
	/// </summary>
	[Tooltip("Stores the AutoDownload value")]
	[RequiredField]
	public FsmBool storeAutoDownload;

	/// <summary>
	/// If checked, the value will be set once when the state is first entered, then every frame until we exit the state.
	/// </summary>
	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	/// <summary>
	/// If checked, will reset the value of AutoDownload when we exit the state. Useful
	/// if using SetProperty with "every frame" and you want to reset it after.
	/// </summary>
	[Tooltip("If checked, resets the value of AutoDownload when exiting.")]
	public bool resetOnExit;


	/// <summary>
	/// The AutoDownload value seen on entry, kept only when resetOnExit is set so OnExit can
	/// restore it.
	/// </summary>
	private bool _previousValue;
	private dfWebSprite cachedTarget;
	

	/// <summary>
	/// The action's default parameter values
	/// </summary>
	public override void Reset() {

		this.cachedTarget = null;
		this.target = null;

		this._previousValue = false;

		this.storeAutoDownload = new FsmBool();
		this.everyFrame = false;

		this.resetOnExit = false;

	}


	/// <summary>
	/// Performed when entering the state
	/// </summary>
	public override void OnEnter() {

		this.cachedTarget = this.targetComponent ?? this.Fsm.GetOwnerDefaultTarget( this.target ).GetComponent<dfWebSprite>();
		// Captured before the write below; reading it afterwards would save the new value and make
		// the restore on exit do nothing.
		if (this.resetOnExit)
			this._previousValue = this.cachedTarget.AutoDownload;

		// Despite its name, storeAutoDownload is the input here; its value is written into the
		// component.
		this.cachedTarget.AutoDownload = this.storeAutoDownload.Value;

		if (!this.everyFrame)
			this.Finish();

	}


	/// <summary>
	/// Performed every frame when the state is active
	/// </summary>
	public override void OnUpdate() {

		if (this.everyFrame)
			this.cachedTarget.AutoDownload = this.storeAutoDownload.Value;

	}


	/// <summary>
	/// Performed when exiting the state
	/// </summary>
	public override void OnExit() {

		// Restores the value from entry even when everyFrame kept overwriting it, so the change
		// lasts only while the state is active.
		if (this.resetOnExit) {
			this.cachedTarget.AutoDownload = this._previousValue;
		}

		// Cleared so a later entry without resetOnExit cannot restore a value left from an earlier
		// activation.
		this._previousValue = false;
		this.cachedTarget = null;
	
	}

}
