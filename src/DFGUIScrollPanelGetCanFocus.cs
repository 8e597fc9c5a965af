/*
 * Reports whether a dfScrollPanel's CanFocus property is set, storing it in an FSM bool. One read
 * happens on entry. If everyFrame is unchecked the action finishes there; otherwise OnUpdate reads
 * again every frame.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[ActionCategory("Daikon Forge GUI - ScrollPanel")]
[Tooltip("Gets the component's CanFocus property")]
public sealed class DFGUIScrollPanelGetCanFocus : FsmStateAction
{
    private dfScrollPanel cachedTarget = null;

    [RequiredField()]
    [CheckForComponent( typeof( dfScrollPanel ) )]
    [Tooltip( "The GameObject containing the dfScrollPanel instance" )]
    public FsmOwnerDefault target;
    [Tooltip( "If there is more than one dfScrollPanel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise." )]
    public dfScrollPanel targetComponent;

    [RequiredField()]
    [UIHint( UIHint.Variable )]
    [Tooltip( "Stores the CanFocus value" )]
    public FsmBool storeCanFocus;

    [Tooltip( "If checked, the action runs each frame." )]
    public bool everyFrame = false;

    public override void Reset()
    {
    	this.cachedTarget = null;

        this.target = null;
        // Reset supplies a new FsmBool so the field is never left null.
        this.storeCanFocus = new FsmBool();
        this.everyFrame = false;
    }

	public override void OnEnter()
	{
		// The targetComponent slot, if filled, chooses the panel; otherwise the owner's first
		// dfScrollPanel is taken and cached.
		this.cachedTarget = this.targetComponent ?? ( this.Fsm.GetOwnerDefaultTarget( this.target ).GetComponent<dfScrollPanel>() );
        this.storeCanFocus.Value = this.cachedTarget.CanFocus;

		if ( !this.everyFrame )
		{
			this.Finish();
		}
	}

	public override void OnUpdate()
	{
		if ( this.everyFrame )
		{
			// Uses the cached panel, avoiding a GetComponent call on every frame.
			this.storeCanFocus.Value = this.cachedTarget.CanFocus;
		}
	}

	public override void OnExit()
	{
		// Forget the panel until the next entry.
		this.cachedTarget = null;
	}
}
