/*
 * PlayMaker action that writes a bool variable into a dfProgressBar's ActAsSlider and can undo it.
 * OnEnter resolves the bar into cachedTarget, saves the old flag in _previousValue when
 * resetOnExit is set, then writes. With everyFrame, OnUpdate keeps rewriting the flag each frame.
 * OnExit puts the saved flag back when resetOnExit is set, then clears both private fields.
 */
using HutongGames.PlayMaker;
using UnityEngine;

[Tooltip("Sets the component's ActAsSlider property")]
[ActionCategory("Daikon Forge GUI - ProgressBar")]
public sealed class DFGUIProgressBarSetActAsSlider : FsmStateAction {
	
	[RequiredField]
	[CheckForComponent(typeof(dfProgressBar))]
	[Tooltip("The GameObject containing the dfProgressBar instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfProgressBar component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfProgressBar targetComponent;
	
	/// <summary>
	/// Read, not written: this variable's Value is what gets pushed onto ActAsSlider in OnEnter and
	/// OnUpdate.
	/// </summary>
	[RequiredField]
	[Tooltip("Stores the ActAsSlider value")]
	public FsmBool storeActAsSlider;
	
	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;
	
	[Tooltip("If checked, resets the value of ActAsSlider when exiting.")]
	public bool resetOnExit;

	/// <summary>
	/// Holds the flag seen on entry; it is only filled, and only used, when resetOnExit is set.
	/// </summary>
	private bool _previousValue;
	private dfProgressBar cachedTarget;

	public override void Reset() {
		cachedTarget = null;
		target = null;
		_previousValue = false;
		storeActAsSlider = new FsmBool();
		everyFrame = false;
		resetOnExit = false;
	}

	public override void OnEnter() {

		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfProgressBar>();

		// The old value must be read before the write below. Otherwise the restore on exit
		// would just write back the new value.
		if (resetOnExit) {

			_previousValue = cachedTarget.ActAsSlider;

		}		

		cachedTarget.ActAsSlider = storeActAsSlider.Value;

		if (!everyFrame)
			Finish();
		
	}

	public override void OnUpdate() {

		if (everyFrame)
			cachedTarget.ActAsSlider = storeActAsSlider.Value;
			
	}

	public override void OnExit() {

		if (resetOnExit) {

			cachedTarget.ActAsSlider = _previousValue;

		}		

		// Clearing the saved flag and the reference keeps nothing from this visit around for the
		// next entry.
		_previousValue = false;
		cachedTarget = null;

	}

}
