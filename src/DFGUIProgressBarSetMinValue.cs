/*
 * PlayMaker action that sets a dfProgressBar's MinValue from a float variable and can put the old
 * minimum back. OnEnter resolves the bar, saves the current minimum when resetOnExit is set, then
 * writes. With everyFrame, OnUpdate rewrites the minimum each frame. OnExit restores the saved
 * minimum if resetOnExit is set, then clears its fields.
 */
using HutongGames.PlayMaker;
using UnityEngine;

[Tooltip("Sets the component's MinValue property")]
[ActionCategory("Daikon Forge GUI - ProgressBar")]
public sealed class DFGUIProgressBarSetMinValue : FsmStateAction {
	
	[RequiredField]
	[CheckForComponent(typeof(dfProgressBar))]
	[Tooltip("The GameObject containing the dfProgressBar instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfProgressBar component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfProgressBar targetComponent;
	
	/// <summary>
	/// Read, not written: its Value is written into MinValue on entry and, with everyFrame, each
	/// frame.
	/// </summary>
	[RequiredField]
	[Tooltip("Stores the MinValue value")]
	public FsmFloat storeMinValue;
	
	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;
	
	[Tooltip("If checked, resets the value of MinValue when exiting.")]
	public bool resetOnExit;

	/// <summary>
	/// Minimum seen on entry, for example 0 before a write of 10; OnExit writes 0 back when
	/// resetOnExit is set.
	/// </summary>
	private float _previousValue;
	private dfProgressBar cachedTarget;

	public override void Reset() {
		cachedTarget = null;
		target = null;
		_previousValue = 0f;
		storeMinValue = new FsmFloat();
		everyFrame = false;
		resetOnExit = false;
	}

	public override void OnEnter() {

		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfProgressBar>();

		// The old minimum is captured before the write below. Reading it afterwards would
		// make the restore a no-op.
		if (resetOnExit) {

			_previousValue = cachedTarget.MinValue;

		}		

		cachedTarget.MinValue = storeMinValue.Value;

		if (!everyFrame)
			Finish();
		
	}

	public override void OnUpdate() {

		if (everyFrame)
			cachedTarget.MinValue = storeMinValue.Value;
			
	}

	public override void OnExit() {

		if (resetOnExit) {

			cachedTarget.MinValue = _previousValue;

		}		

		// Resetting to 0 and dropping the reference ensures a later entry recaptures both instead
		// of reusing them.
		_previousValue = 0f;
		cachedTarget = null;

	}

}
