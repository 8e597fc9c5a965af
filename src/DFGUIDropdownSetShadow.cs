/*
 * Writes an FsmBool into a dfDropdown's Shadow flag as a PlayMaker state action, optionally
 * restoring the old flag on exit. OnEnter resolves and caches the dropdown, saves the current flag
 * when resetOnExit is set, then writes; everyFrame repeats the write each frame, and OnExit
 * restores and clears state.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[ActionCategory("Daikon Forge GUI - Dropdown")]
[Tooltip("Sets the component's Shadow property")]
public sealed class DFGUIDropdownSetShadow : FsmStateAction {
	private bool _previousValue;
	private dfDropdown cachedTarget;

	[Tooltip("The GameObject containing the dfDropdown instance")]
	[RequiredField]
	[CheckForComponent( typeof( dfDropdown ) )]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfDropdown component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfDropdown targetComponent;

	[Tooltip("Stores the Shadow value")]
	[RequiredField]
	public FsmBool storeShadow;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	[Tooltip("If checked, resets the value of Shadow when exiting.")]
	public bool resetOnExit;

	public override void Reset() {
		cachedTarget = null;
		target = null;
		_previousValue = false;
		storeShadow = new FsmBool();
		everyFrame = false;
		resetOnExit = false;
	}

	public override void OnEnter() {
		// An assigned targetComponent wins over the first dfDropdown on the owner-default
		// GameObject.
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfDropdown>();

		if (resetOnExit) {
			// Captured ahead of the write. Example: shadow false, variable true: saved false, set
			// true, exit turns it off again.
			_previousValue = cachedTarget.Shadow;
		}

		cachedTarget.Shadow = storeShadow.Value;
		
		if ( !everyFrame ) {
			Finish();
		}
	}

	public override void OnUpdate() {
		if ( everyFrame ) {
			// Re-applied each frame, overriding other changes to Shadow while active.
			cachedTarget.Shadow = storeShadow.Value;
		}
	}

	public override void OnExit() {
		if (resetOnExit) {
			// Restores only under the same flag that saved the value on entry.
			cachedTarget.Shadow = _previousValue;
		}

		_previousValue = false;
		cachedTarget = null;
	}

}
