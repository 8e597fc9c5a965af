/*
 * Writes storeShadowColor to a dfLabel's ShadowColor when the state is entered and, with
 * everyFrame, on each update. If resetOnExit is checked, the color already in place is saved first
 * and written back when the state exits.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;

[ActionCategory("Daikon Forge GUI - Label"), Tooltip("Sets the component's ShadowColor property")]
public sealed class DFGUILabelSetShadowColor : FsmStateAction {

		/// <summary>
		/// The previous shadow color, held as a Color32, so the restored color is kept at one byte
		/// per channel.
		/// </summary>
		private Color32 _previousValue;
		private dfLabel cachedTarget;

	    [CheckForComponent(typeof(dfLabel))
	        , RequiredField
	        , Tooltip(@"The GameObject containing the dfLabel instance")]
		public FsmOwnerDefault target;

	    [Tooltip(@"If there is more than one dfLabel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
		public dfLabel targetComponent;
        
	    [RequiredField
	        , Tooltip(@"Stores the ShadowColor value")]
		public FsmColor storeShadowColor;
		
	    [Tooltip("If checked, the action runs each frame.")]
		public bool everyFrame;
		
	    [Tooltip("If checked, resets the value of ShadowColor when exiting.")]
		public bool resetOnExit;
		
		public override void Reset()
		{
			cachedTarget 	= null;
			target 			= null;
			_previousValue  = new Color32(  );
			storeShadowColor 	= new FsmColor(  );
			everyFrame 		= false;
			resetOnExit 	= false;
		}

		public override void OnEnter()
		{
			// An assigned targetComponent is used as it is; only when it is null is the dfLabel
			// taken from the target GameObject.
			cachedTarget 	= targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfLabel>();
			
			if ( resetOnExit )
				_previousValue = cachedTarget.ShadowColor;

			cachedTarget.ShadowColor = storeShadowColor.Value;

			if ( !everyFrame )
				Finish();
		}

		public override void OnUpdate()
		{
			if ( everyFrame )
				cachedTarget.ShadowColor = storeShadowColor.Value;			
		}

		public override void OnExit()
		{
			if ( resetOnExit )
				cachedTarget.ShadowColor = _previousValue;

			// Zeroed so the next run starts with no saved color.
			_previousValue 	= new Color32();
			cachedTarget 	= null;
		}

}
