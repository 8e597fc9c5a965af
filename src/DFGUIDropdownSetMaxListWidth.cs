/*
 * Writes an FsmInt value into a dfDropdown's MaxListWidth as a PlayMaker state action, optionally
 * restoring the prior width on exit. OnEnter resolves and caches the dropdown, saves the current
 * width when resetOnExit is set, then writes; everyFrame repeats the write in OnUpdate, and OnExit
 * restores, zeroes the saved value and drops the cache.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[ActionCategory("Daikon Forge GUI - Dropdown")]
[Tooltip("Sets the component's MaxListWidth property")]
public sealed class DFGUIDropdownSetMaxListWidth : FsmStateAction {
	private int _previousValue;
	private dfDropdown cachedTarget;

	[Tooltip("The GameObject containing the dfDropdown instance")]
	[RequiredField]
	[CheckForComponent( typeof( dfDropdown ) )]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfDropdown component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfDropdown targetComponent;

	[Tooltip("Stores the MaxListWidth value")]
	[RequiredField]
	public FsmInt storeMaxListWidth;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	[Tooltip("If checked, resets the value of MaxListWidth when exiting.")]
	public bool resetOnExit;

	public override void Reset() {
		cachedTarget = null;
		target = null;
		_previousValue = 0;
		storeMaxListWidth = new FsmInt();
		everyFrame = false;
		resetOnExit = false;
	}

	public override void OnEnter() {
		// An assigned targetComponent wins; otherwise the first dfDropdown on the owner-default
		// GameObject is fetched.
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfDropdown>();

		if (resetOnExit) {
			// Read before the write, so the restore returns the pre-state width. Example: width
			// 300, variable 180: saved 300, set 180, exit restores 300.
			_previousValue = cachedTarget.MaxListWidth;
		}

		cachedTarget.MaxListWidth = storeMaxListWidth.Value;
		
		if ( !everyFrame ) {
			Finish();
		}
	}

	public override void OnUpdate() {
		if ( everyFrame ) {
			// Each frame re-applies the variable, overriding other changes to the width.
			cachedTarget.MaxListWidth = storeMaxListWidth.Value;
		}
	}

	public override void OnExit() {
		if (resetOnExit) {
			cachedTarget.MaxListWidth = _previousValue;
		}

		_previousValue = 0;
		cachedTarget = null;
	}

}
