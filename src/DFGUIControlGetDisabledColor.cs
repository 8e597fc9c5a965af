/*
 * Reads a dfControl's DisabledColor into a PlayMaker color variable. OnEnter caches the control
 * and writes the value, and OnUpdate rewrites it each frame only when everyFrame is set. OnExit
 * clears the cached control so the next entry looks it up again.
 */
using HutongGames.PlayMaker;
using UnityEngine;

[ActionCategory("Daikon Forge GUI - Control")]
[Tooltip("Gets the component's DisabledColor property")]
public sealed class DFGUIControlGetDisabledColor : FsmStateAction {

	[RequiredField]
	[CheckForComponent(typeof(dfControl))]
	[Tooltip("The GameObject containing the dfControl instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfControl component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfControl targetComponent;

	[RequiredField]
	[UIHint( UIHint.Variable )]
	[Tooltip("Stores the DisabledColor value")]
	public FsmColor storeDisabledColor;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	/// <summary>
	/// Set in OnEnter and cleared in OnExit, so it holds a control only while the owning state is
	/// active.
	/// </summary>
	private dfControl cachedTarget;

	public override void Reset() {
		cachedTarget = null;
		target = null;
		storeDisabledColor = new FsmColor();
		everyFrame = false;
	}

	public override void OnEnter() {
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfControl>();
		storeDisabledColor.Value = cachedTarget.DisabledColor;
		if (!everyFrame) {
			Finish();
		}
	}

	public override void OnUpdate() {
		if (everyFrame) {
			storeDisabledColor.Value = cachedTarget.DisabledColor;
		}
	}

	public override void OnExit() {
		cachedTarget = null;
	}
}
