/*
 * Forwards a dfRichTextLabel's TextChanged event to PlayMaker. OnEnter subscribes a handler to the
 * resolved label. Each time the event is raised, the handler copies the control and text into
 * optional FSM variables and sends the FSM event. OnExit removes the handler.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[ActionCategory("Daikon Forge GUI - RichTextLabel")]
[Tooltip("Sends an FSM event when a component's TextChanged event is raised")]
public sealed class DFGUIRichTextLabelTextChangedEvent : FsmStateAction
{
    private dfRichTextLabel cachedTarget = null;

    [RequiredField()]
    [CheckForComponent( typeof( dfRichTextLabel ) )]
    [Tooltip( "The dfRichTextLabel instance" )]
    public FsmOwnerDefault target;
    [Tooltip( "If there is more than one dfRichTextLabel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise." )]
    public dfRichTextLabel targetComponent;

    [RequiredField()]
    [Tooltip( "The FSM event to send when the event is raised." )]
    public FsmEvent sendEvent;
    [Tooltip( "If checked, the event will be broadcast globally" )]
    public bool broadcastEvent = false;

    public bool finishWhenEventFired = false;

    [UIHint(UIHint.Variable)]
    public FsmObject _control;
    [UIHint(UIHint.Variable)]
    public FsmString _value;

    public override void Reset()
    {
    	this.cachedTarget = null;

    	this.target = null;
    	this.sendEvent = null;
    	this._control = null;
    	this._value = null;
    }

	public override void OnEnter()
	{
		// A non-null targetComponent takes precedence; otherwise the first dfRichTextLabel on the
		// owner GameObject is observed.
		this.cachedTarget = this.targetComponent ?? ( this.Fsm.GetOwnerDefaultTarget( this.target ).GetComponent<dfRichTextLabel>() );
		this.cachedTarget.TextChanged += this.OnEventRaised;
	}

	public override void OnExit()
	{
		// This must run before cachedTarget is cleared, and it removes the same handler that
		// OnEnter added.
		this.cachedTarget.TextChanged -= this.OnEventRaised;
		this.cachedTarget = null;
	}

    /// <summary>
    /// The event callback
    /// </summary>
    private void OnEventRaised( dfControl control, string value )
    {
		// Either variable may be left unassigned, and the null-conditional assignment then skips
		// it.
		this._control?.Value = control;
		this._value?.Value = value;

	    if ( this.broadcastEvent )
	    {
	        PlayMakerFSM.BroadcastEvent( this.sendEvent );
	    }
	    else
	    {
	        this.Fsm.Event( this.sendEvent );
	    }

		// Finishing leaves the handler attached; only OnExit detaches it.
		if ( this.finishWhenEventFired )
		{
			this.Finish();
		}
    }
}
