/*
 * Applies the Vector2 in storeShadowOffset to a dfLabel's ShadowOffset when the state is entered
 * and, if everyFrame is set, on each update. resetOnExit makes OnExit put the earlier offset back.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;

[ActionCategory("Daikon Forge GUI - Label"), Tooltip("Sets the component's ShadowOffset property")]
public sealed class DFGUILabelSetShadowOffset : FsmStateAction {

		/// <summary>
		/// The offset saved in OnEnter when resetOnExit is set; it is the zero vector otherwise.
		/// </summary>
		private Vector2 _previousValue;
		private dfLabel cachedTarget;

	    [CheckForComponent(typeof(dfLabel))
	        , RequiredField
	        , Tooltip(@"The GameObject containing the dfLabel instance")]
		public FsmOwnerDefault target;

	    [Tooltip(@"If there is more than one dfLabel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
		public dfLabel targetComponent;
        
	    [RequiredField
	        , Tooltip(@"Stores the ShadowOffset value")]
		public FsmVector2 storeShadowOffset;
		
	    [Tooltip("If checked, the action runs each frame.")]
		public bool everyFrame;
		
	    [Tooltip("If checked, resets the value of ShadowOffset when exiting.")]
		public bool resetOnExit;
		
		public override void Reset()
		{
			cachedTarget 	= null;
			target 			= null;
			_previousValue  = new Vector2(  );
			storeShadowOffset 	= new FsmVector2(  );
			everyFrame 		= false;
			resetOnExit 	= false;
		}

		public override void OnEnter()
		{
			cachedTarget 	= targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfLabel>();
			
			// Example: with the offset at (1, -1), storeShadowOffset at (3, -3) and resetOnExit
			// on, (1, -1) is saved, the label gets (3, -3), and OnExit restores (1, -1).
			if ( resetOnExit )
				_previousValue = cachedTarget.ShadowOffset;

			cachedTarget.ShadowOffset = storeShadowOffset.Value ;

			// Finish ends the action after this single write unless everyFrame keeps it updating.
			if ( !everyFrame )
				Finish();
		}

		public override void OnUpdate()
		{
			if ( everyFrame )
				cachedTarget.ShadowOffset = storeShadowOffset.Value ;			
		}

		public override void OnExit()
		{
			if ( resetOnExit )
				cachedTarget.ShadowOffset = _previousValue;

			_previousValue 	= new Vector2();
			cachedTarget 	= null;
		}

}
