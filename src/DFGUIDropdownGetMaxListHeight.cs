/*
 * Copies a dfDropdown's MaxListHeight into an FsmInt variable as a PlayMaker state action. OnEnter
 * resolves and caches the dropdown, then copies once; with everyFrame set, OnUpdate keeps copying
 * each frame until the state exits and OnExit drops the cache.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[ActionCategory("Daikon Forge GUI - Dropdown")]
[Tooltip("Gets the component's MaxListHeight property")]
public sealed class DFGUIDropdownGetMaxListHeight : FsmStateAction {
	private dfDropdown cachedTarget;

	[Tooltip("The GameObject containing the dfDropdown instance")]
	[RequiredField]
	[CheckForComponent( typeof( dfDropdown ) )]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfDropdown component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfDropdown targetComponent;

	[Tooltip("Stores the MaxListHeight value")]
	[RequiredField]
	[UIHint( UIHint.Variable )]
	public FsmInt storeMaxListHeight;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	public override void Reset() {
		cachedTarget = null;
		target = null;
		storeMaxListHeight = new FsmInt();
		everyFrame = false;
	}

	public override void OnEnter() {
		// A component assigned to targetComponent wins; otherwise the first dfDropdown on the
		// owner-default GameObject is used.
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfDropdown>();

		storeMaxListHeight.Value = cachedTarget.MaxListHeight;
		
		if ( !everyFrame ) {
			// Finishing here stops OnUpdate calls, so the read above is the only one.
			Finish();
		}
	}

	public override void OnUpdate() {
		if ( everyFrame ) {
			storeMaxListHeight.Value = cachedTarget.MaxListHeight;
		}
	}

	public override void OnExit() {
		cachedTarget = null;
	}

}
