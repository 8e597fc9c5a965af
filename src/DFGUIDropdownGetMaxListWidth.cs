/*
 * Copies a dfDropdown's MaxListWidth into an FsmInt variable as a PlayMaker state action. OnEnter
 * resolves and caches the dropdown and reads once; with everyFrame set, OnUpdate repeats the read
 * each frame, and OnExit clears the cached reference.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[ActionCategory("Daikon Forge GUI - Dropdown")]
[Tooltip("Gets the component's MaxListWidth property")]
public sealed class DFGUIDropdownGetMaxListWidth : FsmStateAction {
	private dfDropdown cachedTarget;

	[Tooltip("The GameObject containing the dfDropdown instance")]
	[RequiredField]
	[CheckForComponent( typeof( dfDropdown ) )]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfDropdown component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfDropdown targetComponent;

	[Tooltip("Stores the MaxListWidth value")]
	[RequiredField]
	[UIHint( UIHint.Variable )]
	public FsmInt storeMaxListWidth;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	public override void Reset() {
		cachedTarget = null;
		target = null;
		storeMaxListWidth = new FsmInt();
		everyFrame = false;
	}

	public override void OnEnter() {
		// An explicitly assigned targetComponent takes precedence over looking up the first
		// dfDropdown on the owner-default GameObject.
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfDropdown>();

		storeMaxListWidth.Value = cachedTarget.MaxListWidth;
		
		if ( !everyFrame ) {
			// With everyFrame off the action ends here, so the variable holds the width as of
			// state entry.
			Finish();
		}
	}

	public override void OnUpdate() {
		if ( everyFrame ) {
			storeMaxListWidth.Value = cachedTarget.MaxListWidth;
		}
	}

	public override void OnExit() {
		cachedTarget = null;
	}

}
