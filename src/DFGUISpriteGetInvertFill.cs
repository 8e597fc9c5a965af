using HutongGames.PlayMaker;

/// <summary>
/// Gets the component's InvertFill property
/// </summary>
[ActionCategory("Daikon Forge GUI - Sprite")]

[Tooltip("Gets the component's InvertFill property")]
public sealed class DFGUISpriteGetInvertFill : FsmStateAction
{

	private dfSprite cachedTarget;

    [Tooltip("The GameObject containing the dfSprite instance")]
	[CheckForComponent(typeof(dfSprite))]
	[RequiredField]
	public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfSprite component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfSprite targetComponent;

	[RequiredField]
	[UIHint(UIHint.Variable)]
	[Tooltip("Stores the InvertFill value")]
	public FsmBool storeInvertFill;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	/// <summary>
	/// Reset the action to default values
	/// </summary>
	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		storeInvertFill = new FsmBool();
		everyFrame = false;
	}

	/// <summary>
	/// Called when the action is entered by the FSM at runtime
	/// </summary>
	public override void OnEnter()
	{
        // An explicitly assigned targetComponent takes precedence; otherwise the first dfSprite on
        // the owner default target is used.
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfSprite>();

		// Read once on entry so the variable is filled even when the action finishes at once.
		storeInvertFill.Value = cachedTarget.InvertFill;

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
			storeInvertFill.Value = cachedTarget.InvertFill;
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
