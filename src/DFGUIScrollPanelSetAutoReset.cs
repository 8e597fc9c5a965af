/*
 * Sets a dfScrollPanel's AutoReset property from an FSM bool and can undo the change on exit.
 * OnEnter caches the panel and, when resetOnExit is checked, records the current flag before
 * writing the new value. everyFrame keeps OnUpdate reapplying the variable. OnExit restores the
 * recorded flag if asked, then clears its state.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[ActionCategory("Daikon Forge GUI - ScrollPanel")]
[Tooltip("Sets the component's AutoReset property")]
public sealed class DFGUIScrollPanelSetAutoReset : FsmStateAction
{
	/// <summary>
	/// Holds the flag seen before the first write, and is only filled when resetOnExit is set.
	/// </summary>
	private bool _previousValue;
    private dfScrollPanel cachedTarget = null;

    [RequiredField()]
    [CheckForComponent( typeof( dfScrollPanel ) )]
    [Tooltip( "The GameObject containing the dfScrollPanel instance" )]
    public FsmOwnerDefault target;
    [Tooltip( "If there is more than one dfScrollPanel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise." )]
    public dfScrollPanel targetComponent;

    /// <summary>
    /// Acts as the source value that is written to the panel.
    /// </summary>
    [RequiredField()]
    [Tooltip( "Stores the AutoReset value" )]
    public FsmBool storeAutoReset;

    [Tooltip( "If checked, the action runs each frame." )]
    public bool everyFrame = false;

    [Tooltip( "If checked, resets the value of AutoReset when exiting." )]
    public bool resetOnExit = false;

    public override void Reset()
    {
    	this.cachedTarget = null;

        this.target = null;
        this._previousValue = false;
        this.storeAutoReset = new FsmBool();
        this.everyFrame = false;
        this.resetOnExit = false;
    }

	public override void OnEnter()
	{
		this.cachedTarget = this.targetComponent ?? ( this.Fsm.GetOwnerDefaultTarget( this.target ).GetComponent<dfScrollPanel>() );

		if ( this.resetOnExit )
		{
			// Captured before the assignment below, so that the restore brings back the pre-action
			// value.
			this._previousValue = cachedTarget.AutoReset;
		}

        this.cachedTarget.AutoReset = this.storeAutoReset.Value;

		if ( !this.everyFrame )
		{
			this.Finish();
		}
	}

	public override void OnUpdate()
	{
		if ( this.everyFrame )
		{
            // Later edits to the variable reach the panel on the next frame; edits made elsewhere
            // to the panel are overwritten.
            this.cachedTarget.AutoReset = this.storeAutoReset.Value;
		}
	}

	public override void OnExit()
	{
		if ( this.resetOnExit )
		{
            // The value restored is the one seen at entry, not any value set while the state ran.
            this.cachedTarget.AutoReset = this._previousValue;
		}

		// Resetting the fields keeps one state activation from leaking into the next.
		this._previousValue = false;
		this.cachedTarget = null;
	}
}
