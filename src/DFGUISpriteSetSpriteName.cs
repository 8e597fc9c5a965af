using HutongGames.PlayMaker;

/// <summary>
/// Sets the component's SpriteName property
/// </summary>
[ActionCategory("Daikon Forge GUI - Sprite")]

[Tooltip("Sets the component's SpriteName property")]
public sealed class DFGUISpriteSetSpriteName : FsmStateAction
{

	private string _previousValue;

	private dfSprite cachedTarget;

    [Tooltip("The GameObject containing the dfSprite instance")]
	[CheckForComponent(typeof(dfSprite))]
	[RequiredField]
	public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfSprite component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfSprite targetComponent;

	[RequiredField]
	[Tooltip("Stores the SpriteName value")]
	public FsmString storeSpriteName;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	[Tooltip("If checked, resets the value of SpriteName when exiting.")]
	public bool resetOnExit;

	/// <summary>
	/// Reset the action to default values
	/// </summary>
	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		_previousValue = null;
		storeSpriteName = new FsmString();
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

		// Must run before the write below, or the restore would put back the new name instead of
		// the old one.
		if (resetOnExit)
		{
			_previousValue = cachedTarget.SpriteName;
		}

		// Applied once on entry even when everyFrame is set, so the name holds from the first
		// frame.
		cachedTarget.SpriteName = storeSpriteName.Value;

		// With everyFrame the action stays active and OnUpdate keeps rewriting the name.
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
			cachedTarget.SpriteName = storeSpriteName.Value;
		}
	}

	/// <summary>
	/// Called when the action exits.
	/// </summary>
	public override void OnExit()
	{
		if (resetOnExit)
		{
			// Restores the name captured in OnEnter.
			cachedTarget.SpriteName = _previousValue;
		}

		// Cleared to null so a later entry without resetOnExit cannot restore a stale name.
		_previousValue = null;
		cachedTarget = null;
	}
}
