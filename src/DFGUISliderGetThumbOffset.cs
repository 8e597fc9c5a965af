using HutongGames.PlayMaker;
using UnityEngine;

/// <summary>
/// Gets the component's ThumbOffset property
/// </summary>
[ActionCategory("Daikon Forge GUI - Slider")]

[Tooltip("Gets the component's ThumbOffset property")]
public sealed class DFGUISliderGetThumbOffset : FsmStateAction
{

	private dfSlider cachedTarget;

    [Tooltip("The GameObject containing the dfSlider instance")]
	[CheckForComponent(typeof(dfSlider))]
	[RequiredField]
	public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfSlider component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfSlider targetComponent;

	[RequiredField]
	[UIHint(UIHint.Variable)]
	[Tooltip("Stores the ThumbOffset value")]
	public FsmVector2 storeThumbOffset;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	/// <summary>
	/// Reset the action to default values
	/// </summary>
	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		storeThumbOffset = new FsmVector2();
		everyFrame = false;
	}

	/// <summary>
	/// Called when the action is entered by the FSM at runtime
	/// </summary>
	public override void OnEnter()
	{
        // An explicitly assigned targetComponent takes precedence; otherwise the first dfSlider on
        // the owner default target is used.
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfSlider>();

		// Read once on entry so the variable is filled even when the action finishes at once.
		storeThumbOffset.Value = cachedTarget.ThumbOffset;

		// With everyFrame the action stays active and OnUpdate refreshes the variable each frame.
		if (!everyFrame)
		{
			Finish();
		}
	}

	/// <summary>
	/// Called each frame by the FSM
	/// </summary>
	public override void OnUpdate()
	{
		if (everyFrame)
		{
			storeThumbOffset.Value = cachedTarget.ThumbOffset;
		}
	}

	/// <summary>
	/// Called when the action exits.
	/// </summary>
	public override void OnExit()
	{
		// Drops the component reference so the next entry resolves the target again.
		cachedTarget = null;
	}
}
