/*
 * Reads a dfLabel's ShadowOffset into an FSM Vector2 variable when the state is entered and, with
 * everyFrame, on each update until the state exits.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;

[ActionCategory("Daikon Forge GUI - Label"), Tooltip("Gets the component's ShadowOffset property")]
public sealed class DFGUILabelGetShadowOffset : FsmStateAction {

		/// <summary>
		/// Set on entry, used by OnUpdate, and nulled on exit, so a later entry resolves the target
		/// anew.
		/// </summary>
		private dfLabel cachedTarget;

	    [CheckForComponent(typeof(dfLabel))
	        , RequiredField
	        , Tooltip(@"The GameObject containing the dfLabel instance")]
		public FsmOwnerDefault target;

	    [Tooltip(@"If there is more than one dfLabel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
		public dfLabel targetComponent;
        
	    [RequiredField, UIHint(UIHint.Variable)
	        , Tooltip(@"Stores the ShadowOffset value")]
		public FsmVector2 storeShadowOffset;
		
	    [Tooltip("If checked, the action runs each frame.")]
		public bool everyFrame;
		
		public override void Reset()
		{
			cachedTarget 	= null;
			target 			= null;
			storeShadowOffset 	= new FsmVector2(  );
			everyFrame 		= false;
		}

		public override void OnEnter()
		{
			// Prefers the explicitly assigned dfLabel; only a null slot triggers the lookup on the
			// target GameObject.
			cachedTarget 	= targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfLabel>();

			storeShadowOffset.Value = cachedTarget.ShadowOffset;

			// Finishing here ends the action after one read unless everyFrame keeps it running.
			if ( !everyFrame )
				Finish();
		}

		public override void OnUpdate ()
		{
			if ( everyFrame )
				storeShadowOffset.Value = cachedTarget.ShadowOffset;
		}

		public override void OnExit ()
		{
			cachedTarget = null;
		}

}
