/*
 * Writes an FsmBool into a dfDropdown's OpenOnMouseDown flag as a PlayMaker state action,
 * optionally putting the old flag back on exit. OnEnter resolves and caches the dropdown, saves
 * the current flag when resetOnExit is set, then writes; everyFrame repeats the write each frame,
 * and OnExit restores and clears state.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[ActionCategory("Daikon Forge GUI - Dropdown")]
[Tooltip("Sets the component's OpenOnMouseDown property")]
public sealed class DFGUIDropdownSetOpenOnMouseDown : FsmStateAction {
	private bool _previousValue;
	private dfDropdown cachedTarget;

	[Tooltip("The GameObject containing the dfDropdown instance")]
	[RequiredField]
	[CheckForComponent( typeof( dfDropdown ) )]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfDropdown component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfDropdown targetComponent;

	[Tooltip("Stores the OpenOnMouseDown value")]
	[RequiredField]
	public FsmBool storeOpenOnMouseDown;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	[Tooltip("If checked, resets the value of OpenOnMouseDown when exiting.")]
	public bool resetOnExit;

	public override void Reset() {
		cachedTarget = null;
		target = null;
		_previousValue = false;
		storeOpenOnMouseDown = new FsmBool();
		everyFrame = false;
		resetOnExit = false;
	}

	public override void OnEnter() {
		// Prefers an assigned targetComponent over the first dfDropdown on the owner-default
		// GameObject.
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfDropdown>();

		if (resetOnExit) {
			// Captured before the assignment so the restore brings back the flag as it was on
			// entry. Example: flag true, variable false: saved true, set false, exit sets true
			// again.
			_previousValue = cachedTarget.OpenOnMouseDown;
		}

		cachedTarget.OpenOnMouseDown = storeOpenOnMouseDown.Value;
		
		if ( !everyFrame ) {
			Finish();
		}
	}

	public override void OnUpdate() {
		if ( everyFrame ) {
			// Re-writing each frame overrides any change made elsewhere while the state is active.
			cachedTarget.OpenOnMouseDown = storeOpenOnMouseDown.Value;
		}
	}

	public override void OnExit() {
		if (resetOnExit) {
			// Paired with the capture in OnEnter under the same flag.
			cachedTarget.OpenOnMouseDown = _previousValue;
		}

		_previousValue = false;
		cachedTarget = null;
	}

}
