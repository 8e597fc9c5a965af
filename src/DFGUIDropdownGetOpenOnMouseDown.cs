/*
 * Copies a dfDropdown's OpenOnMouseDown flag into an FsmBool variable as a PlayMaker state action.
 * OnEnter resolves and caches the dropdown and reads once; with everyFrame set, OnUpdate re-reads
 * the flag each frame until exit, where the cache is cleared.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[ActionCategory("Daikon Forge GUI - Dropdown")]
[Tooltip("Gets the component's OpenOnMouseDown property")]
public sealed class DFGUIDropdownGetOpenOnMouseDown : FsmStateAction {
	private dfDropdown cachedTarget;

	[Tooltip("The GameObject containing the dfDropdown instance")]
	[RequiredField]
	[CheckForComponent( typeof( dfDropdown ) )]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfDropdown component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfDropdown targetComponent;

	[Tooltip("Stores the OpenOnMouseDown value")]
	[RequiredField]
	[UIHint( UIHint.Variable )]
	public FsmBool storeOpenOnMouseDown;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	public override void Reset() {
		cachedTarget = null;
		target = null;
		storeOpenOnMouseDown = new FsmBool();
		everyFrame = false;
	}

	public override void OnEnter() {
		// Uses targetComponent when one is assigned, which picks a specific dropdown when the
		// GameObject holds several; otherwise the first dfDropdown on the owner-default object.
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfDropdown>();

		storeOpenOnMouseDown.Value = cachedTarget.OpenOnMouseDown;
		
		if ( !everyFrame ) {
			// Finishing stops per-frame updates, leaving a one-shot read.
			Finish();
		}
	}

	public override void OnUpdate() {
		if ( everyFrame ) {
			storeOpenOnMouseDown.Value = cachedTarget.OpenOnMouseDown;
		}
	}

	public override void OnExit() {
		cachedTarget = null;
	}

}
