using System;

using HutongGames.PlayMaker;

using UnityEngine;

using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

/// <summary>
/// Sets the component's TweenName property
/// </summary>
[ActionCategory("Daikon Forge GUI - TweenGroup")]
[Tooltip("Sets the component's TweenName property")]
public sealed class DFGUITweenGroupSetTweenName : FsmStateAction
{
	#region Variables

	//   Cache for the initial value of the property, to be restored when exiting
	// the action's execution, if resetOnExit is set.
	private String _previousValue = null;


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
	/// Stores the TweenName value
	/// </summary>
	[RequiredField]
	[Tooltip("Stores the TweenName value")]
	public FsmString storeTweenName;

	/// <summary>
	/// If checked, the action runs each frame.
	/// </summary>
	[Tooltip( "If checked, the action runs each frame." )]
	public bool everyFrame;

	/// <summary>
	/// If checked, resets the value of TweenName when exiting.
	/// </summary>
	[Tooltip( "If checked, resets the value of TweenName when exiting." )]
	public bool resetOnExit;

	#endregion

	#region FSM Action Methods

	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		_previousValue = null;
		storeTweenName = new FsmString();
		everyFrame = false;
		resetOnExit = false;
	}

	public override void OnEnter()
	{
		// targetComponent wins when assigned; otherwise the first dfTweenGroup on the target
		// GameObject is written to.
		cachedTarget = targetComponent ?? this.Fsm.GetOwnerDefaultTarget( this.target ).GetComponent<dfTweenGroup>();

		// The old name must be captured before the assignment below, or OnExit would restore the
		// name this action just set.
		if ( resetOnExit == true )
		{
			_previousValue = cachedTarget.TweenName;
		}

		// Without everyFrame the name is written once; with it, OnUpdate writes it every frame
		// while the state is active.
		cachedTarget.TweenName = storeTweenName.Value;

		if ( !everyFrame )
		{
			Finish();
		}
	}

	public override void OnUpdate()
	{
		if ( everyFrame == true )
		{
			cachedTarget.TweenName = storeTweenName.Value;
		}
	}

	public override void OnExit()
	{
		if ( resetOnExit == true )
		{
			// Restores the name captured in OnEnter; this depends on resetOnExit staying unchanged
			// between entry and exit.
			cachedTarget.TweenName = _previousValue;
		}

		//  Restore the cache values
		_previousValue = null;

		// Cleared after the restore, because the restore above still needs the component.
		cachedTarget = null;
	}

	#endregion
}
