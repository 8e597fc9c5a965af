/*
 * PlayMaker action that calls Resume on a dfTweenFloat. The tween is the assigned component or
 * else the one on the owner-default GameObject. The call runs once on state entry or, with
 * everyFrame set, again on every update until the state exits.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;

[ActionCategoryAttribute("Daikon Forge GUI - TweenFloat")]
public sealed class DFGUITweenFloatCallResume : FsmStateAction
{
	
	private dfTweenFloat cachedTarget;
	
	[Tooltip("The GameObject containing the dfTweenFloat component")]
	[CheckForComponent(typeof(dfTweenFloat))]
	[RequiredField()]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfTweenFloat component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfTweenFloat targetComponent;
	
	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		everyFrame = false;
	}

	public override void OnEnter()
	{
		cachedTarget = ( targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfTweenFloat>() );

		cachedTarget.Resume();
		
		// Finishing here stops PlayMaker from calling OnUpdate, so Resume runs only once.
		if( !everyFrame )
		{
			Finish();
		}
	}

	public override void OnUpdate()
	{
		if( everyFrame )
		{
			cachedTarget.Resume();
		}
	}

	public override void OnExit()
	{
		cachedTarget = null;
	}

}
