/*
 * Copies a dfControl's IsInteractive flag into a PlayMaker bool variable. OnEnter resolves the
 * control, preferring targetComponent, caches it and writes the value. OnUpdate rewrites it every
 * frame only when everyFrame is set, and OnExit clears the cached control.
 */
using HutongGames.PlayMaker;
using UnityEngine;

[ActionCategory("Daikon Forge GUI - Control")]
[Tooltip("Gets the component's IsInteractive property")]
public sealed class DFGUIControlGetIsInteractive : FsmStateAction {

	[RequiredField]
	[CheckForComponent(typeof(dfControl))]
	[Tooltip("The GameObject containing the dfControl instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfControl component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfControl targetComponent;

	/// <summary>
	/// Must be bound to an FSM variable; the action only writes to it and never reads it.
	/// </summary>
	[RequiredField]
	[UIHint( UIHint.Variable )]
	[Tooltip("Stores the IsInteractive value")]
	public FsmBool storeIsInteractive;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	private dfControl cachedTarget;

	public override void Reset() {
		cachedTarget = null;
		target = null;
		storeIsInteractive = new FsmBool();
		everyFrame = false;
	}

	public override void OnEnter() {
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfControl>();
		storeIsInteractive.Value = cachedTarget.IsInteractive;
		if (!everyFrame) {
			Finish();
		}
	}

	public override void OnUpdate() {
		if (everyFrame) {
			storeIsInteractive.Value = cachedTarget.IsInteractive;
		}
	}

	public override void OnExit() {
		cachedTarget = null;
	}
}
