/*
 * PlayMaker action that makes a dfPanel fit its contents. OnEnter finds the panel, keeps it in
 * cachedTarget and calls FitToContents once. Without everyFrame the action finishes there; with
 * it, OnUpdate repeats the call each frame until the state exits and OnExit drops the reference.
 */
using HutongGames.PlayMaker;
using UnityEngine;

[ActionCategory("Daikon Forge GUI - Panel")]
public sealed class DFGUIPanelCallFitToContents : FsmStateAction {
	
	[RequiredField]
	[CheckForComponent(typeof(dfPanel))]
	[Tooltip("The GameObject containing the dfPanel component")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfPanel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfPanel targetComponent;
	
	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	private dfPanel cachedTarget;
	
	public override void Reset() {
		cachedTarget = null;
		target = null;
		everyFrame = false;
	}

	public override void OnEnter() {

		// An assigned targetComponent is used as is; only when that slot is empty is the owner
		// target searched with GetComponent.
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfPanel>();
		cachedTarget.FitToContents();

		if (!everyFrame)
			Finish();
	}

	public override void OnUpdate() {

		if (everyFrame)
			cachedTarget.FitToContents();

	}

	public override void OnExit() {

		cachedTarget = null;

	}

}
