/*
 * PlayMaker action that copies a dfProgressBar's ActAsSlider flag into a bool variable. OnEnter
 * finds the bar, keeps it in cachedTarget and copies once. Without everyFrame it finishes there;
 * with it, OnUpdate repeats the copy each frame so the variable follows later changes. OnExit
 * clears the cached reference.
 */
using HutongGames.PlayMaker;
using UnityEngine;

[Tooltip("Gets the component's ActAsSlider property")]
[ActionCategory("Daikon Forge GUI - ProgressBar")]
public sealed class DFGUIProgressBarGetActAsSlider : FsmStateAction {
	
	[RequiredField]
	[CheckForComponent(typeof(dfProgressBar))]
	[Tooltip("The GameObject containing the dfProgressBar instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfProgressBar component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfProgressBar targetComponent;
	
	[RequiredField]
	[UIHint(UIHint.Variable)]
	[Tooltip("Stores the ActAsSlider value")]
	public FsmBool storeActAsSlider;
	
	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	private dfProgressBar cachedTarget;

	public override void Reset() {
		cachedTarget = null;
		target = null;
		storeActAsSlider = new FsmBool();
		everyFrame = false;
	}

	public override void OnEnter() {

		// An explicitly assigned targetComponent wins; the owner target is only searched with
		// GetComponent when that slot is left blank.
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfProgressBar>();

		storeActAsSlider.Value = cachedTarget.ActAsSlider;

		if (!everyFrame)
			Finish();
		
	}

	public override void OnUpdate() {

		if (everyFrame)
			storeActAsSlider.Value = cachedTarget.ActAsSlider;
			
	}

	public override void OnExit() {

		cachedTarget = null;

	}

}
