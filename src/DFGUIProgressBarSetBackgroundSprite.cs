/*
 * PlayMaker action that sets a dfProgressBar's BackgroundSprite from a string variable and can
 * restore the old name. OnEnter resolves the bar, saves the current sprite name when resetOnExit
 * is set, then writes the new one. With everyFrame, OnUpdate rewrites it each frame, so later
 * changes to the variable show up. OnExit restores the saved name if asked, then clears its
 * fields.
 */
using HutongGames.PlayMaker;
using UnityEngine;

[Tooltip("Sets the component's BackgroundSprite property")]
[ActionCategory("Daikon Forge GUI - ProgressBar")]
public sealed class DFGUIProgressBarSetBackgroundSprite : FsmStateAction {
	
	[RequiredField]
	[CheckForComponent(typeof(dfProgressBar))]
	[Tooltip("The GameObject containing the dfProgressBar instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfProgressBar component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfProgressBar targetComponent;
	
	/// <summary>
	/// Read, not written: its Value becomes the bar's BackgroundSprite in OnEnter and on each frame
	/// with everyFrame.
	/// </summary>
	[RequiredField]
	[Tooltip("Stores the BackgroundSprite value")]
	public FsmString storeBackgroundSprite;
	
	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;
	
	[Tooltip("If checked, resets the value of BackgroundSprite when exiting.")]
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
		storeBackgroundSprite = new FsmString();
		everyFrame = false;
		resetOnExit = false;
	}

	public override void OnEnter() {

		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfProgressBar>();

		// The old sprite name must be captured before it is overwritten below. It is only
		// captured when it will be restored.
		if (resetOnExit) {

			_previousValue = cachedTarget.BackgroundSprite;

		}		

		cachedTarget.BackgroundSprite = storeBackgroundSprite.Value;

		if (!everyFrame)
			Finish();
		
	}

	public override void OnUpdate() {

		if (everyFrame)
			cachedTarget.BackgroundSprite = storeBackgroundSprite.Value;
			
	}

	public override void OnExit() {

		if (resetOnExit) {

			cachedTarget.BackgroundSprite = _previousValue;

		}		

		// Both fields are cleared so the next entry starts with no saved name and must resolve the
		// bar again.
		_previousValue = null;
		cachedTarget = null;

	}

}
