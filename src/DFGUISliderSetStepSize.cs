using HutongGames.PlayMaker;

/// <summary>
/// Sets the component's StepSize property
/// </summary>
[ActionCategory("Daikon Forge GUI - Slider")]

[Tooltip("Sets the component's StepSize property")]
public sealed class DFGUISliderSetStepSize : FsmStateAction
{

	/// <summary>
	/// Value captured on entry when resetOnExit is set, and written back in OnExit.
	/// </summary>
	private float _previousValue;

	private dfSlider cachedTarget;


    [Tooltip("The GameObject containing the dfSlider instance")]
	[CheckForComponent(typeof(dfSlider))]
	[RequiredField]
	public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfSlider component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfSlider targetComponent;

	[RequiredField]
	[Tooltip("Stores the StepSize value")]
	public FsmFloat storeStepSize;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	[Tooltip("If checked, resets the value of StepSize when exiting.")]
	public bool resetOnExit;

	/// <summary>
	/// Reset the action to default values
	/// </summary>
	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		_previousValue = 0;
		storeStepSize = new FsmFloat();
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

		// Captured before the write below, so the restore in OnExit returns the slider to its
		// value from before this state.
		if (resetOnExit)
		{
			_previousValue = cachedTarget.StepSize;
		}

		// Applied once on entry even when everyFrame is set, so the new step size holds from the
		// first frame.
		cachedTarget.StepSize = storeStepSize.Value;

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
			cachedTarget.StepSize = storeStepSize.Value;
		}
	}

	/// <summary>
	/// Called when the action exits.
	/// </summary>
	public override void OnExit()
	{
		if (resetOnExit)
		{
			// Restores the step size captured in OnEnter.
			cachedTarget.StepSize = _previousValue;
		}

		// Cleared so a later entry without resetOnExit cannot restore a stale value.
		_previousValue = 0;
		cachedTarget = null;
	}
}
