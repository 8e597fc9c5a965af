/*
 * Assigns an FSM string to a dfScrollPanel's BackgroundSprite. OnEnter resolves the panel,
 * remembers the old string if resetOnExit is on, then applies the new one. It finishes unless
 * everyFrame asks OnUpdate to keep reapplying it each frame. OnExit writes the remembered string
 * back when resetOnExit is on, then discards the cached references.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[ActionCategory("Daikon Forge GUI - ScrollPanel")]
[Tooltip("Sets the component's BackgroundSprite property")]
public sealed class DFGUIScrollPanelSetBackgroundSprite : FsmStateAction
{
	/// <summary>
	/// Holds the sprite string seen before the first write, or null when resetOnExit is off.
	/// </summary>
	private string _previousValue;
    private dfScrollPanel cachedTarget = null;

    [RequiredField()]
    [CheckForComponent( typeof( dfScrollPanel ) )]
    [Tooltip( "The GameObject containing the dfScrollPanel instance" )]
    public FsmOwnerDefault target;
    [Tooltip( "If there is more than one dfScrollPanel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise." )]
    public dfScrollPanel targetComponent;

    /// <summary>
    /// The panel's BackgroundSprite is set from this variable.
    /// </summary>
    [RequiredField()]
    [Tooltip( "Stores the BackgroundSprite value" )]
    public FsmString storeBackgroundSprite;

    [Tooltip( "If checked, the action runs each frame." )]
    public bool everyFrame = false;

    [Tooltip( "If checked, resets the value of BackgroundSprite when exiting." )]
    public bool resetOnExit = false;

    public override void Reset()
    {
    	this.cachedTarget = null;

        this.target = null;
        this._previousValue = null;
        this.storeBackgroundSprite = new FsmString();
        this.everyFrame = false;
        this.resetOnExit = false;
    }

	public override void OnEnter()
	{
		this.cachedTarget = this.targetComponent ?? ( this.Fsm.GetOwnerDefaultTarget( this.target ).GetComponent<dfScrollPanel>() );

		if ( this.resetOnExit )
		{
			// Recording must happen before the assignment below, or the original string would be
			// lost.
			this._previousValue = cachedTarget.BackgroundSprite;
		}

        this.cachedTarget.BackgroundSprite = this.storeBackgroundSprite.Value;

		if ( !this.everyFrame )
		{
			this.Finish();
		}
	}

	public override void OnUpdate()
	{
		if ( this.everyFrame )
		{
            // Reapplies the string every frame while the state stays active.
            this.cachedTarget.BackgroundSprite = this.storeBackgroundSprite.Value;
		}
	}

	public override void OnExit()
	{
		if ( this.resetOnExit )
		{
            // For example, a panel showing one sprite and switched to another goes back to the
            // first when the state exits.
            this.cachedTarget.BackgroundSprite = this._previousValue;
		}

		// Nulling both fields means a later activation without resetOnExit carries no old string.
		this._previousValue = null;
		this.cachedTarget = null;
	}
}
