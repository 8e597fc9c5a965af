/*
 * Writes an FsmInt value into a dfDropdown's MaxListHeight as a PlayMaker state action, optionally
 * restoring the prior height on exit. OnEnter resolves and caches the dropdown, saves the current
 * height when resetOnExit is set, then writes; everyFrame repeats the write each frame, and OnExit
 * restores before clearing state.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[ActionCategory("Daikon Forge GUI - Dropdown")]
[Tooltip("Sets the component's MaxListHeight property")]
public sealed class DFGUIDropdownSetMaxListHeight : FsmStateAction {
	private int _previousValue;
	private dfDropdown cachedTarget;

	[Tooltip("The GameObject containing the dfDropdown instance")]
	[RequiredField]
	[CheckForComponent( typeof( dfDropdown ) )]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfDropdown component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfDropdown targetComponent;

	[Tooltip("Stores the MaxListHeight value")]
	[RequiredField]
	public FsmInt storeMaxListHeight;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	[Tooltip("If checked, resets the value of MaxListHeight when exiting.")]
	public bool resetOnExit;

	public override void Reset() {
		cachedTarget = null;
		target = null;
		_previousValue = 0;
		storeMaxListHeight = new FsmInt();
		everyFrame = false;
		resetOnExit = false;
	}

	public override void OnEnter() {
		// targetComponent takes precedence; otherwise the first dfDropdown on the owner-default
		// GameObject is used.
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfDropdown>();

		if (resetOnExit) {
			// Saved before the assignment below so the original survives. Example: height 200,
			// variable 120: saved 200, set 120, exit restores 200.
			_previousValue = cachedTarget.MaxListHeight;
		}

		cachedTarget.MaxListHeight = storeMaxListHeight.Value;
		
		if ( !everyFrame ) {
			Finish();
		}
	}

	public override void OnUpdate() {
		if ( everyFrame ) {
			// Writing every frame keeps the variable authoritative over the height while the state
			// runs.
			cachedTarget.MaxListHeight = storeMaxListHeight.Value;
		}
	}

	public override void OnExit() {
		if (resetOnExit) {
			// Only restores when the value was saved on entry under the same flag.
			cachedTarget.MaxListHeight = _previousValue;
		}

		_previousValue = 0;
		cachedTarget = null;
	}

}
