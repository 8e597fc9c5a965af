/*
 * Copies a dfDropdown's ShadowColor into an FsmColor variable as a PlayMaker state action. OnEnter
 * resolves and caches the dropdown and reads once; with everyFrame set, OnUpdate refreshes the
 * colour each frame, and OnExit drops the cached reference.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[ActionCategory("Daikon Forge GUI - Dropdown")]
[Tooltip("Gets the component's ShadowColor property")]
public sealed class DFGUIDropdownGetShadowColor : FsmStateAction {
	private dfDropdown cachedTarget;

	[Tooltip("The GameObject containing the dfDropdown instance")]
	[RequiredField]
	[CheckForComponent( typeof( dfDropdown ) )]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfDropdown component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfDropdown targetComponent;

	[Tooltip("Stores the ShadowColor value")]
	[RequiredField]
	[UIHint( UIHint.Variable )]
	public FsmColor storeShadowColor;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	public override void Reset() {
		cachedTarget = null;
		target = null;
		storeShadowColor = new FsmColor();
		everyFrame = false;
	}

	public override void OnEnter() {
		// An assigned targetComponent is preferred over the first dfDropdown found on the
		// owner-default GameObject.
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfDropdown>();

		storeShadowColor.Value = cachedTarget.ShadowColor;
		
		if ( !everyFrame ) {
			// Without everyFrame the action ends after this single read.
			Finish();
		}
	}

	public override void OnUpdate() {
		if ( everyFrame ) {
			storeShadowColor.Value = cachedTarget.ShadowColor;
		}
	}

	public override void OnExit() {
		cachedTarget = null;
	}

}
