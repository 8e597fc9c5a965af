/*
 * Copies a dfDropdown's SelectedIndex into an FsmInt variable as a PlayMaker state action. OnEnter
 * resolves and caches the dropdown and reads once; with everyFrame set, OnUpdate keeps the
 * variable in step with the selection each frame, and OnExit drops the cache.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[ActionCategory("Daikon Forge GUI - Dropdown")]
[Tooltip("Gets the component's SelectedIndex property")]
public sealed class DFGUIDropdownGetSelectedIndex : FsmStateAction {
	private dfDropdown cachedTarget;

	[Tooltip("The GameObject containing the dfDropdown instance")]
	[RequiredField]
	[CheckForComponent( typeof( dfDropdown ) )]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfDropdown component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfDropdown targetComponent;

	[Tooltip("Stores the SelectedIndex value")]
	[RequiredField]
	[UIHint( UIHint.Variable )]
	public FsmInt storeSelectedIndex;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	public override void Reset() {
		cachedTarget = null;
		target = null;
		storeSelectedIndex = new FsmInt();
		everyFrame = false;
	}

	public override void OnEnter() {
		// An assigned targetComponent takes precedence; otherwise the first dfDropdown on the
		// owner-default GameObject is fetched.
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfDropdown>();

		storeSelectedIndex.Value = cachedTarget.SelectedIndex;
		
		if ( !everyFrame ) {
			// Without everyFrame the action finishes, so later selection changes are not tracked.
			Finish();
		}
	}

	public override void OnUpdate() {
		if ( everyFrame ) {
			storeSelectedIndex.Value = cachedTarget.SelectedIndex;
		}
	}

	public override void OnExit() {
		cachedTarget = null;
	}

}
