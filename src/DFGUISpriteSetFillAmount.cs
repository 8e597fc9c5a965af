using HutongGames.PlayMaker;

/// <summary>
/// Sets the component's FillAmount property
/// </summary>
[ActionCategory("Daikon Forge GUI - Sprite")]

[Tooltip("Sets the component's FillAmount property")]
public sealed class DFGUISpriteSetFillAmount : FsmStateAction
{

	private float _previousValue;

	private dfSprite cachedTarget;

    [Tooltip("The GameObject containing the dfSprite instance")]
	[CheckForComponent(typeof(dfSprite))]
	[RequiredField]
	public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfSprite component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfSprite targetComponent;

	[RequiredField]
	[Tooltip("Stores the FillAmount value")]
	public FsmFloat storeFillAmount;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	[Tooltip("If checked, resets the value of FillAmount when exiting.")]
	public bool resetOnExit;

	/// <summary>
	/// Reset the action to default values
	/// </summary>
	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		_previousValue = 0;
		storeFillAmount = new FsmFloat();
		everyFrame = false;
		resetOnExit = false;
	}

	/// <summary>
	/// Called when the action is entered by the FSM at runtime
	/// </summary>
	public override void OnEnter()
	{
        // An explicitly assigned targetComponent takes precedence; otherwise the first dfSprite on
        // the owner default target is used.
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfSprite>();

		// Must run before the write below, or the restore would put back the new fill instead of
		// the old one.
		if (resetOnExit)
		{
			_previousValue = cachedTarget.FillAmount;
		}

		// Applied once on entry even when everyFrame is set, so the fill holds from the first
		// frame.
		cachedTarget.FillAmount = storeFillAmount.Value;

		// With everyFrame the action stays active and OnUpdate keeps rewriting the fill.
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
			cachedTarget.FillAmount = storeFillAmount.Value;
		}
	}

	/// <summary>
	/// Called when the action exits.
	/// </summary>
	public override void OnExit()
	{
		if (resetOnExit)
		{
			// Restores the fill amount captured in OnEnter.
			cachedTarget.FillAmount = _previousValue;
		}

		// Cleared so a later entry without resetOnExit cannot restore a stale value.
		_previousValue = 0;
		cachedTarget = null;
	}
}
