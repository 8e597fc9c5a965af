/*
 * PlayMaker action that copies a dfProgressBar's ProgressColor into an FsmColor variable, whose
 * Value is a UnityEngine.Color. OnEnter caches the bar and copies once. It finishes unless
 * everyFrame is set, in which case OnUpdate copies again each frame so the variable follows colour
 * changes. OnExit clears the cached bar.
 */
using HutongGames.PlayMaker;
using UnityEngine;

[Tooltip("Gets the component's ProgressColor property")]
[ActionCategory("Daikon Forge GUI - ProgressBar")]
public sealed class DFGUIProgressBarGetProgressColor : FsmStateAction {
	
	[RequiredField]
	[CheckForComponent(typeof(dfProgressBar))]
	[Tooltip("The GameObject containing the dfProgressBar instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfProgressBar component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfProgressBar targetComponent;
	
	[RequiredField]
	[UIHint(UIHint.Variable)]
	[Tooltip("Stores the ProgressColor value")]
	public FsmColor storeProgressColor;
	
	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	private dfProgressBar cachedTarget;

	public override void Reset() {
		cachedTarget = null;
		target = null;
		storeProgressColor = new FsmColor();
		everyFrame = false;
	}

	public override void OnEnter() {

		// An assigned targetComponent is used directly; an empty slot falls back to GetComponent
		// on the owner target.
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfProgressBar>();

		storeProgressColor.Value = cachedTarget.ProgressColor;

		if (!everyFrame)
			Finish();
		
	}

	public override void OnUpdate() {

		if (everyFrame)
			storeProgressColor.Value = cachedTarget.ProgressColor;
			
	}

	public override void OnExit() {

		cachedTarget = null;

	}

}
