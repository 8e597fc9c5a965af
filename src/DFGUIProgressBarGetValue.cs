/*
 * PlayMaker action that reads a dfProgressBar's current Value into a float variable. OnEnter
 * caches the bar and stores the value once. Without everyFrame it finishes at once; with it,
 * OnUpdate re-reads each frame, so the variable follows the bar as its value moves. OnExit drops
 * the cached reference.
 */
using HutongGames.PlayMaker;
using UnityEngine;

[Tooltip("Gets the component's Value property")]
[ActionCategory("Daikon Forge GUI - ProgressBar")]
public sealed class DFGUIProgressBarGetValue : FsmStateAction {
	
	[RequiredField]
	[CheckForComponent(typeof(dfProgressBar))]
	[Tooltip("The GameObject containing the dfProgressBar instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfProgressBar component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfProgressBar targetComponent;
	
	[RequiredField]
	[UIHint(UIHint.Variable)]
	[Tooltip("Stores the Value value")]
	public FsmFloat storeValue;
	
	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	private dfProgressBar cachedTarget;

	public override void Reset() {
		cachedTarget = null;
		target = null;
		storeValue = new FsmFloat();
		everyFrame = false;
	}

	public override void OnEnter() {

		// targetComponent takes priority; GetComponent on the owner target is only the fallback
		// when that field is blank.
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfProgressBar>();

		storeValue.Value = cachedTarget.Value;

		if (!everyFrame)
			Finish();
		
	}

	public override void OnUpdate() {

		if (everyFrame)
			storeValue.Value = cachedTarget.Value;
			
	}

	public override void OnExit() {

		cachedTarget = null;

	}

}
