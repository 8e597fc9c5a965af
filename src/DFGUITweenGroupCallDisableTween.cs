using System;

using HutongGames.PlayMaker;

using UnityEngine;

using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

/// <summary>
/// Disables the matching tweens for the specified tween name
/// </summary>
[ActionCategory("Daikon Forge GUI - TweenGroup")]
public sealed class DFGUITweenGroupCallDisableTween : FsmStateAction
{
	#region Variables
	private dfTweenGroup cachedTarget;

	#endregion

	#region FSM Action Parameters

	/// <summary>
	/// The GameObject containing the dfTweenGroup component
	/// </summary>
	[RequiredField]
	[CheckForComponent(typeof(dfTweenGroup))]
	[Tooltip("The GameObject containing the dfTweenGroup component")]
	public FsmOwnerDefault target;

	/// <summary>
	/// If there is more than one dfTweenGroup component on the GameObject, drag the
	/// specific instance onto this slot. Leave blank otherwise.
	/// </summary>
	[Tooltip( "If there is more than one dfTweenGroup component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise." )]
	public dfTweenGroup targetComponent;

	/// <summary>
	/// If checked, the action runs each frame.
	/// </summary>
	[Tooltip( "If checked, the action runs each frame." )]
	public bool everyFrame;

	/// <summary>
	/// The name is read anew on each call, so a variable bound here can change which tweens are
	/// disabled from frame to frame.
	/// </summary>
	[RequiredField]
	public FsmString _TweenName;


	#endregion

	#region FSM Action Methods

	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		everyFrame = false;
		_TweenName = null;
	}

	public override void OnEnter()
	{
		// targetComponent wins when assigned; otherwise the first dfTweenGroup on the target
		// GameObject is used.
		cachedTarget = targetComponent ?? this.Fsm.GetOwnerDefaultTarget( this.target ).GetComponent<dfTweenGroup>();

		cachedTarget.DisableTween( _TweenName.Value );

		// Without everyFrame the matching tweens are disabled once and the action finishes at
		// once.
		if ( !everyFrame )
		{
			Finish();
		}
	}

	public override void OnUpdate()
	{
		if ( everyFrame == true )
		{
			// The tween name is read again each frame, so changes to the bound variable take
			// effect while the state stays active.
			cachedTarget.DisableTween( _TweenName.Value );
		}
	}

	public override void OnExit()
	{
		// Dropping the reference on exit keeps the action from holding a component that may be
		// destroyed before the state is entered again.
		cachedTarget = null;
	}

	#endregion
}
