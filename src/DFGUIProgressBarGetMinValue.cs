/*
 * PlayMaker action that reads a dfProgressBar's MinValue into a float variable. OnEnter caches the
 * bar and stores the value once. Without everyFrame it finishes at once; with it, OnUpdate
 * re-reads each frame so the variable tracks a changing minimum. OnExit drops the cached
 * reference.
 */
using HutongGames.PlayMaker;
using UnityEngine;

[Tooltip("Gets the component's MinValue property")]
[ActionCategory("Daikon Forge GUI - ProgressBar")]
public sealed class DFGUIProgressBarGetMinValue : FsmStateAction {
	
	[RequiredField]
	[CheckForComponent(typeof(dfProgressBar))]
	[Tooltip("The GameObject containing the dfProgressBar instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfProgressBar component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfProgressBar targetComponent;
	
	[RequiredField]
	[UIHint(UIHint.Variable)]
	[Tooltip("Stores the MinValue value")]
	public FsmFloat storeMinValue;
	
	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	private dfProgressBar cachedTarget;

	public override void Reset() {
		cachedTarget = null;
		target = null;
		storeMinValue = new FsmFloat();
		everyFrame = false;
	}

	public override void OnEnter() {

		// targetComponent takes priority; GetComponent on the owner target is the fallback when
		// that field is blank.
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfProgressBar>();

		storeMinValue.Value = cachedTarget.MinValue;

		if (!everyFrame)
			Finish();
		
	}

	public override void OnUpdate() {

		if (everyFrame)
			storeMinValue.Value = cachedTarget.MinValue;
			
	}

	public override void OnExit() {

		cachedTarget = null;

	}

}
