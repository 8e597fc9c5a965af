/*
 * Moves a dfScrollPanel to the ScrollPosition held in an FSM Vector2 and can scroll it back on
 * exit. On entry the panel is cached, its current position is saved when resetOnExit is set, and
 * the new position is applied. With everyFrame the position is rewritten every frame, which pins
 * the panel even if the user scrolls. OnExit restores the saved position when resetOnExit is set,
 * then clears its fields.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[ActionCategory("Daikon Forge GUI - ScrollPanel")]
[Tooltip("Sets the component's ScrollPosition property")]
public sealed class DFGUIScrollPanelSetScrollPosition : FsmStateAction
{
	/// <summary>
	/// Holds the position from before this action scrolled the panel; it is filled only when
	/// resetOnExit is set.
	/// </summary>
	private UnityEngine.Vector2 _previousValue;
    private dfScrollPanel cachedTarget = null;

    [RequiredField()]
    [CheckForComponent( typeof( dfScrollPanel ) )]
    [Tooltip( "The GameObject containing the dfScrollPanel instance" )]
    public FsmOwnerDefault target;
    [Tooltip( "If there is more than one dfScrollPanel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise." )]
    public dfScrollPanel targetComponent;

    /// <summary>
    /// The vector here is written into the panel's ScrollPosition.
    /// </summary>
    [RequiredField()]
    [Tooltip( "Stores the ScrollPosition value" )]
    public FsmVector2 storeScrollPosition;

    [Tooltip( "If checked, the action runs each frame." )]
    public bool everyFrame = false;

    [Tooltip( "If checked, resets the value of ScrollPosition when exiting." )]
    public bool resetOnExit = false;

    public override void Reset()
    {
    	this.cachedTarget = null;

        this.target = null;
        this._previousValue = new UnityEngine.Vector2();
        this.storeScrollPosition = new FsmVector2();
        this.everyFrame = false;
        this.resetOnExit = false;
    }

	public override void OnEnter()
	{
		this.cachedTarget = this.targetComponent ?? ( this.Fsm.GetOwnerDefaultTarget( this.target ).GetComponent<dfScrollPanel>() );

		if ( this.resetOnExit )
		{
			// Must be read before the write below so that OnExit can return the panel to where it
			// was.
			this._previousValue = cachedTarget.ScrollPosition;
		}

        this.cachedTarget.ScrollPosition = this.storeScrollPosition.Value;

		if ( !this.everyFrame )
		{
			this.Finish();
		}
	}

	public override void OnUpdate()
	{
		if ( this.everyFrame )
		{
            // Rewriting each frame reverts any scrolling that happened since the previous frame.
            this.cachedTarget.ScrollPosition = this.storeScrollPosition.Value;
		}
	}

	public override void OnExit()
	{
		if ( this.resetOnExit )
		{
            // For example, a panel at (0, 120) that was set to (0, 0) is scrolled back to (0,
            // 120).
            this.cachedTarget.ScrollPosition = this._previousValue;
		}

		// Returns the saved position to zero and drops the panel reference before the next
		// activation.
		this._previousValue = new UnityEngine.Vector2();
		this.cachedTarget = null;
	}
}
