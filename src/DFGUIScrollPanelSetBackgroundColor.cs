/*
 * Applies an FSM color to a dfScrollPanel's BackgroundColor. On entry the panel is resolved, and
 * when resetOnExit is set its current color is saved as a Color32. Then the variable's color is
 * written. everyFrame makes OnUpdate repeat the write so that a changing variable keeps driving
 * the panel. On exit the saved color is written back if resetOnExit is set.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[ActionCategory("Daikon Forge GUI - ScrollPanel")]
[Tooltip("Sets the component's BackgroundColor property")]
public sealed class DFGUIScrollPanelSetBackgroundColor : FsmStateAction
{
	/// <summary>
	/// Holds the panel's color from before this action wrote to it, kept as a Color32.
	/// </summary>
	private UnityEngine.Color32 _previousValue;
    private dfScrollPanel cachedTarget = null;

    [RequiredField()]
    [CheckForComponent( typeof( dfScrollPanel ) )]
    [Tooltip( "The GameObject containing the dfScrollPanel instance" )]
    public FsmOwnerDefault target;
    [Tooltip( "If there is more than one dfScrollPanel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise." )]
    public dfScrollPanel targetComponent;

    /// <summary>
    /// The color in this variable is written to the panel rather than read from it.
    /// </summary>
    [RequiredField()]
    [Tooltip( "Stores the BackgroundColor value" )]
    public FsmColor storeBackgroundColor;

    [Tooltip( "If checked, the action runs each frame." )]
    public bool everyFrame = false;

    [Tooltip( "If checked, resets the value of BackgroundColor when exiting." )]
    public bool resetOnExit = false;

    public override void Reset()
    {
    	this.cachedTarget = null;

        this.target = null;
        this._previousValue = default(UnityEngine.Color32);
        this.storeBackgroundColor = new FsmColor();
        this.everyFrame = false;
        this.resetOnExit = false;
    }

	public override void OnEnter()
	{
		this.cachedTarget = this.targetComponent ?? ( this.Fsm.GetOwnerDefaultTarget( this.target ).GetComponent<dfScrollPanel>() );

		if ( this.resetOnExit )
		{
			// Read before the new color is assigned; swapping these two steps would make the
			// restore a no-op.
			this._previousValue = cachedTarget.BackgroundColor;
		}

        this.cachedTarget.BackgroundColor = this.storeBackgroundColor.Value;

		if ( !this.everyFrame )
		{
			this.Finish();
		}
	}

	public override void OnUpdate()
	{
		if ( this.everyFrame )
		{
            // Repeats the assignment each frame, replacing any color another script gave the panel
            // in between.
            this.cachedTarget.BackgroundColor = this.storeBackgroundColor.Value;
		}
	}

	public override void OnExit()
	{
		if ( this.resetOnExit )
		{
            // Puts back the color saved in OnEnter; with resetOnExit unchecked the panel keeps the
            // color this action last set.
            this.cachedTarget.BackgroundColor = this._previousValue;
		}

		// Clears the saved color and the cached panel, so each activation starts fresh.
		this._previousValue = default(UnityEngine.Color32);
		this.cachedTarget = null;
	}
}
