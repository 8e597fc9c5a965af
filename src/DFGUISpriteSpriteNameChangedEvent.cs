using HutongGames.PlayMaker;

/// <summary>
/// Sends an FSM event when a component's SpriteNameChanged event is raised
/// </summary>
[ActionCategory("Daikon Forge GUI - Sprite")]

[Tooltip("Sends an FSM event when a component's SpriteNameChanged event is raised")]
public sealed class DFGUISpriteSpriteNameChangedEvent : FsmStateAction
{


	private dfSprite cachedTarget;

    [Tooltip("The dfSprite instance")]
	[CheckForComponent(typeof(dfSprite))]
	[RequiredField]
	public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfSprite component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfSprite targetComponent;

	[RequiredField]
	[Tooltip("The FSM event to send when the event is raised.")]
	public FsmEvent sendEvent;

    [Tooltip("If checked, the event will be broadcast globally")]
    public bool broadcastEvent = false;

	public bool finishWhenEventFired = false;

    [UIHint(UIHint.Variable)]
    public FsmObject _control;

    [UIHint(UIHint.Variable)]
    public FsmString _value;

	/// <summary>
	/// Reset the action to default values
	/// </summary>
	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		sendEvent = null;
        _control = null;
        _value = null;
	}

	/// <summary>
	/// Called when the action is entered by the FSM at runtime
	/// </summary>
	public override void OnEnter()
	{
        // An explicitly assigned targetComponent takes precedence; otherwise the first dfSprite on
        // the owner default target is used.
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfSprite>();
		// The action never calls Finish here; it stays active and waits for the sprite to raise
		// SpriteNameChanged.
		cachedTarget.SpriteNameChanged += OnEventRaised;
	}

	/// <summary>
	/// Called when the action exits.
	/// </summary>
	public override void OnExit()
	{
        // Unsubscribes from the same component it subscribed to, so the handler stops firing once
        // the state is left.
        cachedTarget.SpriteNameChanged -= OnEventRaised;
		cachedTarget = null;
	}

    /// <summary>
    /// Stores the sender and new name before sending the event, so the state that handles the event
    /// can read them.
    /// </summary>
    private void OnEventRaised(dfControl control, string value)
	{
        _control?.Value = control;
        _value?.Value = value;

        // Broadcasting reaches every FSM; otherwise only this FSM receives the event.
        if (broadcastEvent)
        {
            PlayMakerFSM.BroadcastEvent(sendEvent);
        }
        else
        {
            Fsm.Event(sendEvent);
        }

        // Finishes only after the event has been sent; otherwise the action keeps listening for
        // further changes.
        if (finishWhenEventFired)
		{
			Finish();
		}
	}
}
