using HutongGames.PlayMaker;

/// <summary>
/// Gets the component's BackgroundSprite property
/// </summary>
[ActionCategory("Daikon Forge GUI - TabContainer")]

[Tooltip("Gets the component's BackgroundSprite property")]
public sealed class DFGUITabContainerGetBackgroundSprite : FsmStateAction
{

	private dfTabContainer cachedTarget;

    [Tooltip("The GameObject containing the dfTabContainer instance")]
	[CheckForComponent(typeof(dfTabContainer))]
	[RequiredField]
	public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfTabContainer component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfTabContainer targetComponent;

	[RequiredField]
	[UIHint(UIHint.Variable)]
	[Tooltip("Stores the BackgroundSprite value")]
	public FsmString storeBackgroundSprite;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	/// <summary>
	/// Reset the action to default values
	/// </summary>
	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		storeBackgroundSprite = new FsmString();
		everyFrame = false;
	}

	/// <summary>
	/// Called when the action is entered by the FSM at runtime
	/// </summary>
	public override void OnEnter()
	{
        // An explicitly assigned targetComponent takes precedence; otherwise the first
        // dfTabContainer on the owner default target is used.
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfTabContainer>();

		// Read once on entry so the variable is filled even when the action finishes at once.
		storeBackgroundSprite.Value = cachedTarget.BackgroundSprite;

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
			storeBackgroundSprite.Value = cachedTarget.BackgroundSprite;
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
