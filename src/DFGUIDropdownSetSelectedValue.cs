/*
 * Writes an FsmString into a dfDropdown's SelectedValue as a PlayMaker state action, optionally
 * restoring the earlier value on exit. OnEnter resolves and caches the dropdown, saves the current
 * value when resetOnExit is set, then writes; everyFrame repeats the write in OnUpdate, and OnExit
 * restores, nulls the saved string and drops the cache.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[ActionCategory("Daikon Forge GUI - Dropdown")]
[Tooltip("Sets the component's SelectedValue property")]
public sealed class DFGUIDropdownSetSelectedValue : FsmStateAction {
	private string _previousValue;
	private dfDropdown cachedTarget;

	[Tooltip("The GameObject containing the dfDropdown instance")]
	[RequiredField]
	[CheckForComponent( typeof( dfDropdown ) )]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfDropdown component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfDropdown targetComponent;

	[Tooltip("Stores the SelectedValue value")]
	[RequiredField]
	public FsmString storeSelectedValue;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	[Tooltip("If checked, resets the value of SelectedValue when exiting.")]
	public bool resetOnExit;

	public override void Reset() {
		cachedTarget = null;
		target = null;
		_previousValue = null;
		storeSelectedValue = new FsmString();
		everyFrame = false;
		resetOnExit = false;
	}

	public override void OnEnter() {
		// An assigned targetComponent takes precedence; otherwise the first dfDropdown on the
		// owner-default GameObject is used.
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfDropdown>();

		if (resetOnExit) {
			// Read before the assignment below, so the restore returns the value shown on entry
			// rather than the new one.
			_previousValue = cachedTarget.SelectedValue;
		}

		cachedTarget.SelectedValue = storeSelectedValue.Value;
		
		if ( !everyFrame ) {
			Finish();
		}
	}

	public override void OnUpdate() {
		if ( everyFrame ) {
			// Each frame re-applies the variable, so other changes to the selection during the
			// state are overwritten.
			cachedTarget.SelectedValue = storeSelectedValue.Value;
		}
	}

	public override void OnExit() {
		if (resetOnExit) {
			cachedTarget.SelectedValue = _previousValue;
		}

		// Nulling the saved string releases the reference between runs.
		_previousValue = null;
		cachedTarget = null;
	}

}
