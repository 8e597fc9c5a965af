/*
 * Copies a dfDropdown's Shadow flag into an FsmBool variable as a PlayMaker state action. OnEnter
 * resolves and caches the dropdown and reads once; with everyFrame set, OnUpdate repeats the read
 * each frame, and OnExit clears the cache.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[ActionCategory("Daikon Forge GUI - Dropdown")]
[Tooltip("Gets the component's Shadow property")]
public sealed class DFGUIDropdownGetShadow : FsmStateAction {
	private dfDropdown cachedTarget;

	[Tooltip("The GameObject containing the dfDropdown instance")]
	[RequiredField]
	[CheckForComponent( typeof( dfDropdown ) )]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfDropdown component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfDropdown targetComponent;

	[Tooltip("Stores the Shadow value")]
	[RequiredField]
	[UIHint( UIHint.Variable )]
	public FsmBool storeShadow;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	public override void Reset() {
		cachedTarget = null;
		target = null;
		storeShadow = new FsmBool();
		everyFrame = false;
	}

	public override void OnEnter() {
		// A specific dropdown in targetComponent takes precedence; otherwise the first dfDropdown
		// on the owner-default GameObject is used.
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfDropdown>();

		storeShadow.Value = cachedTarget.Shadow;
		
		if ( !everyFrame ) {
			// Finishing stops OnUpdate, so the flag is read only on entry.
			Finish();
		}
	}

	public override void OnUpdate() {
		if ( everyFrame ) {
			storeShadow.Value = cachedTarget.Shadow;
		}
	}

	public override void OnExit() {
		cachedTarget = null;
	}

}
