/*
 * PlayMaker action that sets a dfProgressBar's ProgressSprite from a string variable and can
 * restore the earlier sprite name. OnEnter resolves the bar, saves the current name when
 * resetOnExit is set, then writes. With everyFrame, OnUpdate rewrites the name each frame so later
 * changes to the variable reach the bar. OnExit restores the saved name if asked and then clears
 * its fields.
 */
using HutongGames.PlayMaker;
using UnityEngine;

[Tooltip("Sets the component's ProgressSprite property")]
[ActionCategory("Daikon Forge GUI - ProgressBar")]
public sealed class DFGUIProgressBarSetProgressSprite : FsmStateAction {
	
	[RequiredField]
	[CheckForComponent(typeof(dfProgressBar))]
	[Tooltip("The GameObject containing the dfProgressBar instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfProgressBar component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfProgressBar targetComponent;
	
	/// <summary>
	/// Read, not written: its Value becomes ProgressSprite in OnEnter and, with everyFrame, in each
	/// OnUpdate.
	/// </summary>
	[RequiredField]
	[Tooltip("Stores the ProgressSprite value")]
	public FsmString storeProgressSprite;
	
	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;
	
	[Tooltip("If checked, resets the value of ProgressSprite when exiting.")]
	public bool resetOnExit;

	/// <summary>
	/// Sprite name seen on entry; stays null unless resetOnExit caused OnEnter to capture it.
	/// </summary>
	private string _previousValue;
	private dfProgressBar cachedTarget;

	public override void Reset() {
		cachedTarget = null;
		target = null;
		_previousValue = null;
		storeProgressSprite = new FsmString();
		everyFrame = false;
		resetOnExit = false;
	}

	public override void OnEnter() {

		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfProgressBar>();

		// The old sprite name is captured before the write below, and only when it will be
		// restored.
		if (resetOnExit) {

			_previousValue = cachedTarget.ProgressSprite;

		}		

		cachedTarget.ProgressSprite = storeProgressSprite.Value;

		if (!everyFrame)
			Finish();
		
	}

	public override void OnUpdate() {

		if (everyFrame)
			cachedTarget.ProgressSprite = storeProgressSprite.Value;
			
	}

	public override void OnExit() {

		if (resetOnExit) {

			cachedTarget.ProgressSprite = _previousValue;

		}		

		// Both fields are cleared so a later entry captures a fresh name and resolves the bar
		// again.
		_previousValue = null;
		cachedTarget = null;

	}

}
