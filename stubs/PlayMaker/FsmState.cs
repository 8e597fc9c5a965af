// Stand-in for the FSM host's state (HutongGames.PlayMaker.FsmState): the list of actions the
// host runs, and the calls it makes on them as the state is entered, updated each frame and left.
using System.Collections.Generic;

namespace HutongGames.PlayMaker
{
	/// <summary>
	/// A state of an FSM, holding its actions.
	/// </summary>
	public class FsmState
	{
		public FsmState( Fsm fsm )
		{
			this.Fsm = fsm;
		}

		/// <summary>
		/// The FSM this state belongs to.
		/// </summary>
		public Fsm Fsm { get; private set; }

		/// <summary>
		/// The state's actions, in the order they were added.
		/// </summary>
		public List<FsmStateAction> Actions { get; } = new List<FsmStateAction>();

		/// <summary>
		/// Adds an action as the editor does: it joins this state's FSM and is Reset; the caller
		/// then sets its fields.
		/// </summary>
		public T AddAction<T>( T action ) where T : FsmStateAction
		{
			action.Fsm = this.Fsm;
			action.Reset();
			this.Actions.Add( action );
			return action;
		}

		/// <summary>
		/// Enters the state: every action is unfinished again and gets OnEnter.
		/// </summary>
		public void OnEnter()
		{
			foreach( var action in this.Actions )
			{
				action.Finished = false;
				action.OnEnter();
			}
		}

		/// <summary>
		/// One frame of the state: OnUpdate on every action that has not finished.
		/// </summary>
		public void OnUpdate()
		{
			foreach( var action in this.Actions )
			{
				if( !action.Finished )
				{
					action.OnUpdate();
				}
			}
		}

		/// <summary>
		/// Leaves the state: OnExit on every action.
		/// </summary>
		public void OnExit()
		{
			foreach( var action in this.Actions )
			{
				action.OnExit();
			}
		}
	}
}
