using HutongGames.PlayMaker;

/// <summary>
/// Gets the component's Value property
/// </summary>
[ActionCategory("Daikon Forge GUI - Slider")]

[Tooltip("Gets the component's Value property")]
public sealed class DFGUISliderGetValue : FsmStateAction
{

	private dfSlider cachedTarget;

    [Tooltip("The GameObject containing the dfSlider instance")]
	[CheckForComponent(typeof(dfSlider))]
	[RequiredField]
	public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfSlider component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfSlider targetComponent;

	[UIHint(UIHint.Variable)]
	[Tooltip("Stores the Value value")]
	[RequiredField]
	public FsmFloat storeValue;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	/// <summary>
	/// Reset the action to default values
	/// </summary>
	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		storeValue = new FsmFloat();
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
		storeValue.Value = cachedTarget.Value;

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
			storeValue.Value = cachedTarget.Value;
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
