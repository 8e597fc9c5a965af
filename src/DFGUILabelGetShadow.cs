/*
 * Reads a dfLabel's Shadow flag into an FSM bool variable when the state is entered, and repeats
 * the read on each update when everyFrame is checked.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;

[ActionCategory("Daikon Forge GUI - Label"), Tooltip("Gets the component's Shadow property")]
public sealed class DFGUILabelGetShadow : FsmStateAction {

		/// <summary>
		/// Holds the label found in OnEnter; OnUpdate relies on it being set, and OnExit clears it.
		/// </summary>
		private dfLabel cachedTarget;

	    [CheckForComponent(typeof(dfLabel))
	        , RequiredField
	        , Tooltip(@"The GameObject containing the dfLabel instance")]
		public FsmOwnerDefault target;

	    [Tooltip(@"If there is more than one dfLabel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
		public dfLabel targetComponent;
        
	    [RequiredField, UIHint(UIHint.Variable)
	        , Tooltip(@"Stores the Shadow value")]
		public FsmBool storeShadow;
		
	    [Tooltip("If checked, the action runs each frame.")]
		public bool everyFrame;
		
		public override void Reset()
		{
			cachedTarget 	= null;
			target 			= null;
			storeShadow 	= new FsmBool(  );
			everyFrame 		= false;
		}

		public override void OnEnter()
		{
			// Falls back to the GameObject lookup only when targetComponent is null, which lets
			// one specific dfLabel be chosen from several.
			cachedTarget 	= targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfLabel>();

			storeShadow.Value = cachedTarget.Shadow;

			if ( !everyFrame )
				Finish();
		}

		public override void OnUpdate ()
		{
			// Re-reads on each frame so the variable tracks changes made after the state was
			// entered.
			if ( everyFrame )
				storeShadow.Value = cachedTarget.Shadow;
		}

		public override void OnExit ()
		{
			cachedTarget = null;
		}

}
