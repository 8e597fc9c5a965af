/*
 * Copies a dfLabel's OutlineSize into an FSM int variable when the state is entered and, if
 * everyFrame is set, again on every update until the state exits.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;

[ActionCategory("Daikon Forge GUI - Label"), Tooltip("Gets the component's OutlineSize property")]
public sealed class DFGUILabelGetOutlineSize : FsmStateAction {

		private dfLabel cachedTarget;

	    [CheckForComponent(typeof(dfLabel))
	        , RequiredField
	        , Tooltip(@"The GameObject containing the dfLabel instance")]
		public FsmOwnerDefault target;

	    [Tooltip(@"If there is more than one dfLabel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
		public dfLabel targetComponent;
        
	    [RequiredField, UIHint(UIHint.Variable)
	        , Tooltip(@"Stores the OutlineSize value")]
		public FsmInt storeOutlineSize;
		
	    [Tooltip("If checked, the action runs each frame.")]
		public bool everyFrame;
		
		public override void Reset()
		{
			cachedTarget 	= null;
			target 			= null;
			storeOutlineSize 	= new FsmInt(  );
			everyFrame 		= false;
		}

		public override void OnEnter()
		{
			// An assigned targetComponent is used first. The ?? operator only tests for a null
			// reference, so only an empty slot falls back to the first dfLabel that GetComponent
			// finds on the target GameObject.
			cachedTarget 	= targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfLabel>();

			storeOutlineSize.Value = cachedTarget.OutlineSize;

			// Without everyFrame the single read above is the whole job, so the action finishes at
			// once.
			if ( !everyFrame )
				Finish();
		}

		public override void OnUpdate ()
		{
			if ( everyFrame )
				storeOutlineSize.Value = cachedTarget.OutlineSize;
		}

		public override void OnExit ()
		{
			cachedTarget = null;
		}

}
