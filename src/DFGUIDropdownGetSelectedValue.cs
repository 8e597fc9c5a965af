/*
 * Copies a dfDropdown's SelectedValue string into an FsmString variable as a PlayMaker state
 * action. OnEnter resolves and caches the dropdown and reads once; with everyFrame set, OnUpdate
 * refreshes the string each frame, and OnExit clears the cached reference so the next entry
 * resolves again.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[ActionCategory("Daikon Forge GUI - Dropdown")]
[Tooltip("Gets the component's SelectedValue property")]
public sealed class DFGUIDropdownGetSelectedValue : FsmStateAction {
	private dfDropdown cachedTarget;

	[Tooltip("The GameObject containing the dfDropdown instance")]
	[RequiredField]
	[CheckForComponent( typeof( dfDropdown ) )]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfDropdown component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfDropdown targetComponent;

	[Tooltip("Stores the SelectedValue value")]
	[RequiredField]
	[UIHint( UIHint.Variable )]
	public FsmString storeSelectedValue;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	public override void Reset() {
		cachedTarget = null;
		target = null;
		storeSelectedValue = new FsmString();
		everyFrame = false;
	}

	public override void OnEnter() {
		// An assigned targetComponent wins over the first dfDropdown found on the owner-default
		// GameObject.
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfDropdown>();

		storeSelectedValue.Value = cachedTarget.SelectedValue;
		
		if ( !everyFrame ) {
			// Finishing here makes this a single read taken on entry.
			Finish();
		}
	}

	public override void OnUpdate() {
		if ( everyFrame ) {
			storeSelectedValue.Value = cachedTarget.SelectedValue;
		}
	}

	public override void OnExit() {
		cachedTarget = null;
	}

}
