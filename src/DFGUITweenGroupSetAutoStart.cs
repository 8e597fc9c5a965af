using System;

using HutongGames.PlayMaker;

using UnityEngine;

using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

/// <summary>
/// Sets the component's AutoStart property
/// </summary>
[ActionCategory("Daikon Forge GUI - TweenGroup")]
[Tooltip("Sets the component's AutoStart property")]
public sealed class DFGUITweenGroupSetAutoStart : FsmStateAction
{
	#region Variables

	//   Cache for the initial value of the property, to be restored when exiting
	// the action's execution, if resetOnExit is set.
	private Boolean _previousValue = false;


	private dfTweenGroup cachedTarget;

	#endregion

	#region FSM Action Parameters

	/// <summary>
	/// The GameObject containing the dfTweenGroup instance
	/// </summary>
	[RequiredField]
	[CheckForComponent(typeof(dfTweenGroup))]
	[Tooltip("The GameObject containing the dfTweenGroup instance")]
	public FsmOwnerDefault target;

	/// <summary>
	/// If there is more than one dfTweenGroup component on the GameObject, drag the
	/// specific instance onto this slot. Leave blank otherwise.
	/// </summary>
	[Tooltip( "If there is more than one dfTweenGroup component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise." )]
	public dfTweenGroup targetComponent;

	/// <summary>
	/// Stores the AutoStart value
	/// </summary>
	[RequiredField]
	[Tooltip("Stores the AutoStart value")]
	public FsmBool storeAutoStart;

	/// <summary>
	/// If checked, the action runs each frame.
	/// </summary>
	[Tooltip( "If checked, the action runs each frame." )]
	public bool everyFrame;

	/// <summary>
	/// If checked, resets the value of AutoStart when exiting.
	/// </summary>
	[Tooltip( "If checked, resets the value of AutoStart when exiting." )]
	public bool resetOnExit;

	#endregion

	#region FSM Action Methods

	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		_previousValue = false;
		storeAutoStart = new FsmBool();
		everyFrame = false;
		resetOnExit = false;
	}

	public override void OnEnter()
	{
		// targetComponent wins when assigned; otherwise the first dfTweenGroup on the target
		// GameObject is written to.
		cachedTarget = targetComponent ?? this.Fsm.GetOwnerDefaultTarget( this.target ).GetComponent<dfTweenGroup>();

		// The old value must be captured before the assignment below, or OnExit would restore the
		// value this action just set.
		if ( resetOnExit == true )
		{
			_previousValue = cachedTarget.AutoStart;
		}

		// Without everyFrame AutoStart is written once; with it, OnUpdate keeps writing it so
		// other code cannot change it while the state is active.
		cachedTarget.AutoStart = storeAutoStart.Value;

		if ( !everyFrame )
		{
			Finish();
		}
	}

	public override void OnUpdate()
	{
		if ( everyFrame == true )
		{
			cachedTarget.AutoStart = storeAutoStart.Value;
		}
	}

	public override void OnExit()
	{
		// Restores the value captured in OnEnter; this depends on resetOnExit staying unchanged
		// between entry and exit.
		if ( resetOnExit == true )
		{
			cachedTarget.AutoStart = _previousValue;
		}

		//  Restore the cache values
		_previousValue = false;

		// Cleared after the restore, because the restore above still needs the component.
		cachedTarget = null;
	}

	#endregion
}
