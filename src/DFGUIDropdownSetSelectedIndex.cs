/*
 * Writes an FsmInt into a dfDropdown's SelectedIndex as a PlayMaker state action, optionally
 * restoring the earlier selection on exit. OnEnter resolves and caches the dropdown, saves the
 * current index when resetOnExit is set, then selects; everyFrame re-applies the index each frame,
 * and OnExit restores, zeroes the saved index and drops the cache.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[ActionCategory("Daikon Forge GUI - Dropdown")]
[Tooltip("Sets the component's SelectedIndex property")]
public sealed class DFGUIDropdownSetSelectedIndex : FsmStateAction {
	private int _previousValue;
	private dfDropdown cachedTarget;

	[Tooltip("The GameObject containing the dfDropdown instance")]
	[RequiredField]
	[CheckForComponent( typeof( dfDropdown ) )]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfDropdown component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfDropdown targetComponent;

	[Tooltip("Stores the SelectedIndex value")]
	[RequiredField]
	public FsmInt storeSelectedIndex;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	[Tooltip("If checked, resets the value of SelectedIndex when exiting.")]
	public bool resetOnExit;

	public override void Reset() {
		cachedTarget = null;
		target = null;
		_previousValue = 0;
		storeSelectedIndex = new FsmInt();
		everyFrame = false;
		resetOnExit = false;
	}

	public override void OnEnter() {
		// An assigned targetComponent wins over the first dfDropdown on the owner-default
		// GameObject.
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfDropdown>();

		if (resetOnExit) {
			// Saved before selecting, so the restore returns the original choice. Example: index
			// 2, variable 0: saved 2, select 0, exit selects 2.
			_previousValue = cachedTarget.SelectedIndex;
		}

		cachedTarget.SelectedIndex = storeSelectedIndex.Value;
		
		if ( !everyFrame ) {
			Finish();
		}
	}

	public override void OnUpdate() {
		if ( everyFrame ) {
			// Re-selecting every frame overrides any other selection change, including the user's,
			// while the state is active.
			cachedTarget.SelectedIndex = storeSelectedIndex.Value;
		}
	}

	public override void OnExit() {
		if (resetOnExit) {
			cachedTarget.SelectedIndex = _previousValue;
		}

		_previousValue = 0;
		cachedTarget = null;
	}

}
