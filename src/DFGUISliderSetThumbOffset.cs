using HutongGames.PlayMaker;
using UnityEngine;

/// <summary>
/// Sets the component's ThumbOffset property
/// </summary>
[ActionCategory("Daikon Forge GUI - Slider")]

[Tooltip("Sets the component's ThumbOffset property")]
public sealed class DFGUISliderSetThumbOffset : FsmStateAction
{

	/// <summary>
	/// Offset captured on entry when resetOnExit is set, and written back in OnExit.
	/// </summary>
	private Vector2 _previousValue;

	private dfSlider cachedTarget;

    [Tooltip("The GameObject containing the dfSlider instance")]
	[CheckForComponent(typeof(dfSlider))]
	[RequiredField]
	public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfSlider component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfSlider targetComponent;

	[RequiredField]
	[Tooltip("Stores the ThumbOffset value")]
	public FsmVector2 storeThumbOffset;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	[Tooltip("If checked, resets the value of ThumbOffset when exiting.")]
	public bool resetOnExit;

	/// <summary>
	/// Reset the action to default values
	/// </summary>
	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		_previousValue = new Vector2();
		storeThumbOffset = new FsmVector2();
		everyFrame = false;
		resetOnExit = false;
	}

	/// <summary>
	/// Called when the action is entered by the FSM at runtime
	/// </summary>
	public override void OnEnter()
	{
        // An explicitly assigned targetComponent takes precedence; otherwise the first dfSlider on
        // the owner default target is used.
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfSlider>();

		// Must run before the write below, or the restore would put back the new offset instead of
		// the old one.
		if (resetOnExit)
		{
			_previousValue = cachedTarget.ThumbOffset;
		}

		// Applied once on entry even when everyFrame is set, so the offset holds from the first
		// frame.
		cachedTarget.ThumbOffset = storeThumbOffset.Value;

		// With everyFrame the action stays active and OnUpdate keeps rewriting the offset.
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
			cachedTarget.ThumbOffset = storeThumbOffset.Value;
		}
	}

	/// <summary>
	/// Called when the action exits.
	/// </summary>
	public override void OnExit()
	{
		if (resetOnExit)
		{
			// Restores the offset captured in OnEnter.
			cachedTarget.ThumbOffset = _previousValue;
		}

		// Cleared to a zero vector so a later entry cannot restore a stale offset.
		_previousValue = new Vector2();
		cachedTarget = null;
	}
}
