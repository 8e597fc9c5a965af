/*
 * PlayMaker action that sets a dfProgressBar's ProgressColor from an FsmColor variable and can
 * restore the previous colour. OnEnter resolves the bar, saves the current colour when resetOnExit
 * is set, then writes. With everyFrame, OnUpdate rewrites the colour each frame so the bar follows
 * the variable. OnExit restores the saved colour if asked and then resets its fields.
 */
using HutongGames.PlayMaker;
using UnityEngine;

[Tooltip("Sets the component's ProgressColor property")]
[ActionCategory("Daikon Forge GUI - ProgressBar")]
public sealed class DFGUIProgressBarSetProgressColor : FsmStateAction {
	
	[RequiredField]
	[CheckForComponent(typeof(dfProgressBar))]
	[Tooltip("The GameObject containing the dfProgressBar instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfProgressBar component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfProgressBar targetComponent;
	
	/// <summary>
	/// Read, not written: its Value, a UnityEngine.Color, is assigned to ProgressColor on entry and
	/// on each frame with everyFrame.
	/// </summary>
	[RequiredField]
	[Tooltip("Stores the ProgressColor value")]
	public FsmColor storeProgressColor;
	
	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;
	
	[Tooltip("If checked, resets the value of ProgressColor when exiting.")]
	public bool resetOnExit;

	/// <summary>
	/// Colour seen on entry, kept as a Color32; only filled and used when resetOnExit is set.
	/// </summary>
	private UnityEngine.Color32 _previousValue;
	private dfProgressBar cachedTarget;

	public override void Reset() {
		cachedTarget = null;
		target = null;
		_previousValue = new UnityEngine.Color32();
		storeProgressColor = new FsmColor();
		everyFrame = false;
		resetOnExit = false;
	}

	public override void OnEnter() {

		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfProgressBar>();

		// The old colour is captured before the write below, and only when it will be
		// restored.
		if (resetOnExit) {

			_previousValue = cachedTarget.ProgressColor;

		}		

		cachedTarget.ProgressColor = storeProgressColor.Value;

		if (!everyFrame)
			Finish();
		
	}

	public override void OnUpdate() {

		if (everyFrame)
			cachedTarget.ProgressColor = storeProgressColor.Value;
			
	}

	public override void OnExit() {

		if (resetOnExit) {

			cachedTarget.ProgressColor = _previousValue;

		}		

		// A default Color32 and a null reference leave no state from this visit for the next
		// entry.
		_previousValue = new UnityEngine.Color32();
		cachedTarget = null;

	}

}
