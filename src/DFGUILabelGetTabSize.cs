/*
 * Copies a dfLabel's TabSize into an FSM int variable when the state is entered, and again on each
 * update if everyFrame is set.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;

[ActionCategory("Daikon Forge GUI - Label"), Tooltip("Gets the component's TabSize property")]
public sealed class DFGUILabelGetTabSize : FsmStateAction {

		private dfLabel cachedTarget;

	    [CheckForComponent(typeof(dfLabel))
	        , RequiredField
	        , Tooltip(@"The GameObject containing the dfLabel instance")]
		public FsmOwnerDefault target;

	    [Tooltip(@"If there is more than one dfLabel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
		public dfLabel targetComponent;
        
	    [RequiredField, UIHint(UIHint.Variable)
	        , Tooltip(@"Stores the TabSize value")]
		public FsmInt storeTabSize;
		
	    [Tooltip("If checked, the action runs each frame.")]
		public bool everyFrame;
		
		public override void Reset()
		{
			cachedTarget 	= null;
			target 			= null;
			storeTabSize 	= new FsmInt(  );
			everyFrame 		= false;
		}

		public override void OnEnter()
		{
			// Uses targetComponent when it is not null, which picks one label among several;
			// otherwise it uses the dfLabel on the target GameObject.
			cachedTarget 	= targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfLabel>();

			storeTabSize.Value = cachedTarget.TabSize;

			// One read is enough without everyFrame, so the action finishes immediately.
			if ( !everyFrame )
				Finish();
		}

		public override void OnUpdate ()
		{
			if ( everyFrame )
				storeTabSize.Value = cachedTarget.TabSize;
		}

		public override void OnExit ()
		{
			// Clearing the cached label forces a fresh lookup on the next entry.
			cachedTarget = null;
		}

}
