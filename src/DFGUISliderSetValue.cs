using HutongGames.PlayMaker;

/// <summary>
/// Sets the component's Value property
/// </summary>
[ActionCategory("Daikon Forge GUI - Slider")]

[Tooltip("Sets the component's Value property")]
public sealed class DFGUISliderSetValue : FsmStateAction
{

	private float _previousValue;

	private dfSlider cachedTarget;

    [Tooltip("The GameObject containing the dfSlider instance")]
	[CheckForComponent(typeof(dfSlider))]
	[RequiredField]
	public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfSlider component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfSlider targetComponent;

	[RequiredField]
	[Tooltip("Stores the Value value")]
	public FsmFloat storeValue;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	[Tooltip("If checked, resets the value of Value when exiting.")]
	public bool resetOnExit;

	/// <summary>
	/// Reset the action to default values
	/// </summary>
	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		_previousValue = 0;
		storeValue = new FsmFloat();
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

		// Must run before the write below, or the restore would put back the new value instead of
		// the old one.
		if (resetOnExit)
		{
			_previousValue = cachedTarget.Value;
		}

		// Applied once on entry even when everyFrame is set, so the value holds from the first
		// frame.
		cachedTarget.Value = storeValue.Value;

		// With everyFrame the action stays active and OnUpdate keeps rewriting the value.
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
			cachedTarget.Value = storeValue.Value;
		}
	}

	/// <summary>
	/// Called when the action exits.
	/// </summary>
	public override void OnExit()
	{
		if (resetOnExit)
		{
			// Restores the slider value captured in OnEnter.
			cachedTarget.Value = _previousValue;
		}

		// Cleared so a later entry without resetOnExit cannot restore a stale value.
		_previousValue = 0;
		cachedTarget = null;
	}
}
