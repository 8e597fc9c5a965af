/*
 * Assigns a PlayMaker color to a dfControl's DisabledColor on state entry, and again each frame
 * when everyFrame is set. With resetOnExit checked, the value present before the first write is
 * captured in OnEnter and written back in OnExit.
 */
using HutongGames.PlayMaker;
using UnityEngine;

[ActionCategory("Daikon Forge GUI - Control")]
[Tooltip("Sets the component's DisabledColor property")]
public sealed class DFGUIControlSetDisabledColor : FsmStateAction {

	[RequiredField]
	[CheckForComponent(typeof(dfControl))]
	[Tooltip("The GameObject containing the dfControl instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfControl component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfControl targetComponent;

	/// <summary>
	/// Input value, read on entry and on each updated frame.
	/// </summary>
	[RequiredField]
	[Tooltip("Stores the DisabledColor value")]
	public FsmColor storeDisabledColor;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	[Tooltip("If checked, resets the value of DisabledColor when exiting.")]
	public bool resetOnExit;

	Color32 _previousValue;

	private dfControl cachedTarget;

	public override void Reset() {
		cachedTarget = null;
		target = null;
		_previousValue = default(Color32);
		storeDisabledColor = new FsmColor();
		everyFrame = false;
		resetOnExit = false;
	}

	public override void OnEnter() {
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfControl>();
		// Captured before the assignment below, so the saved value is the control's own color and
		// not the one this action applies; with everyFrame set, the later writes do not change it.
		if (resetOnExit) {
			_previousValue = cachedTarget.DisabledColor;
		}
		cachedTarget.DisabledColor = storeDisabledColor.Value;
		if (!everyFrame) {
			Finish();
		}
	}

	public override void OnUpdate() {
		if (everyFrame) {
			cachedTarget.DisabledColor = storeDisabledColor.Value;
		}
	}

	public override void OnExit() {
		if (resetOnExit) {
			cachedTarget.DisabledColor = _previousValue;
		}
		_previousValue = default(Color32);
		cachedTarget = null;
	}
}
