/*
 * Writes an FSM bool into a dfScrollPanel's AutoLayout property. OnEnter resolves the panel,
 * applies the value and finishes unless everyFrame is set. With everyFrame set, OnUpdate writes
 * the value again each frame. With resetOnExit, the flag's earlier value is saved on entry and put
 * back when the state exits.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[ActionCategory("Daikon Forge GUI - ScrollPanel")]
[Tooltip("Sets the component's AutoLayout property")]
public sealed class DFGUIScrollPanelSetAutoLayout : FsmStateAction
{
	/// <summary>
	/// Holds the panel's AutoLayout from before this action wrote it; it is captured only when
	/// resetOnExit is set.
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
    /// The panel is set from this variable's value.
    /// </summary>
    [RequiredField()]
    [Tooltip( "Stores the AutoLayout value" )]
    public FsmBool storeAutoLayout;

    [Tooltip( "If checked, the action runs each frame." )]
    public bool everyFrame = false;

    [Tooltip( "If checked, resets the value of AutoLayout when exiting." )]
    public bool resetOnExit = false;

    public override void Reset()
    {
    	this.cachedTarget = null;

        this.target = null;
        this._previousValue = false;
        this.storeAutoLayout = new FsmBool();
        this.everyFrame = false;
        this.resetOnExit = false;
    }

	public override void OnEnter()
	{
		this.cachedTarget = this.targetComponent ?? ( this.Fsm.GetOwnerDefaultTarget( this.target ).GetComponent<dfScrollPanel>() );

		if ( this.resetOnExit )
		{
			// The snapshot has to precede the write below, or OnExit would restore the new value
			// instead of the old one.
			this._previousValue = cachedTarget.AutoLayout;
		}

        this.cachedTarget.AutoLayout = this.storeAutoLayout.Value;

		if ( !this.everyFrame )
		{
			this.Finish();
		}
	}

	public override void OnUpdate()
	{
		if ( this.everyFrame )
		{
            // Writing every frame overrides any change other code makes to AutoLayout while the
            // state is active.
            this.cachedTarget.AutoLayout = this.storeAutoLayout.Value;
		}
	}

	public override void OnExit()
	{
		if ( this.resetOnExit )
		{
            // For example, a panel found at false and set to true is returned to false here.
            this.cachedTarget.AutoLayout = this._previousValue;
		}

		// Clearing the snapshot and the cache leaves nothing behind for the next entry.
		this._previousValue = false;
		this.cachedTarget = null;
	}
}
