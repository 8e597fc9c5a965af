/*
 * Writes an FsmVector2 value into a dfDropdown's ListOffset as a PlayMaker state action, with an
 * option to restore the earlier offset on exit. OnEnter resolves and caches the dropdown, saves
 * the current offset when resetOnExit is set, then writes; everyFrame repeats the write in
 * OnUpdate, and OnExit restores, clears the saved value and drops the cache.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[ActionCategory("Daikon Forge GUI - Dropdown")]
[Tooltip("Sets the component's ListOffset property")]
public sealed class DFGUIDropdownSetListOffset : FsmStateAction {
	private Vector2 _previousValue;
	private dfDropdown cachedTarget;

	[Tooltip("The GameObject containing the dfDropdown instance")]
	[RequiredField]
	[CheckForComponent( typeof( dfDropdown ) )]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfDropdown component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfDropdown targetComponent;

	[Tooltip("Stores the ListOffset value")]
	[RequiredField]
	public FsmVector2 storeListOffset;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	[Tooltip("If checked, resets the value of ListOffset when exiting.")]
	public bool resetOnExit;

	public override void Reset() {
		cachedTarget = null;
		target = null;
		_previousValue = new Vector2();
		storeListOffset = new FsmVector2();
		everyFrame = false;
		resetOnExit = false;
	}

	public override void OnEnter() {
		// An assigned targetComponent wins over the first dfDropdown on the owner-default
		// GameObject.
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfDropdown>();

		if (resetOnExit) {
			// Must be captured before the write below, or the restore would put back the new
			// offset. Example: offset (0,4), variable (10,0): saved (0,4), set (10,0), exit
			// restores (0,4).
			_previousValue = cachedTarget.ListOffset;
		}

		cachedTarget.ListOffset = storeListOffset.Value;
		
		if ( !everyFrame ) {
			Finish();
		}
	}

	public override void OnUpdate() {
		if ( everyFrame ) {
			// Re-applying each frame overrides any other change to ListOffset while the state is
			// active.
			cachedTarget.ListOffset = storeListOffset.Value;
		}
	}

	public override void OnExit() {
		if (resetOnExit) {
			cachedTarget.ListOffset = _previousValue;
		}

		_previousValue = default(Vector2);
		cachedTarget = null;
	}

}
