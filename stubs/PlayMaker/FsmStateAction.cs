// Stand-in for the FSM host's action base class (HutongGames.PlayMaker.FsmStateAction): the calls
// the host makes on an action, and Finish. The host itself is not in the repository; the example
// and the tests play its part.
namespace HutongGames.PlayMaker
{
	/// <summary>
	/// One action of a state: the host calls Reset when it is added, OnEnter when its state is
	/// entered, OnUpdate every frame until it finishes, and OnExit when its state is left.
	/// </summary>
	public abstract class FsmStateAction
	{
		/// <summary>
		/// The FSM whose state holds this action.
		/// </summary>
		public Fsm Fsm { get; set; }

		/// <summary>
		/// Whether the action has finished; the host calls no more OnUpdate once it has, and clears
		/// it when the state is entered again.
		/// </summary>
		public bool Finished { get; set; }

		public virtual void Reset()
		{
		}

		public virtual void OnEnter()
		{
		}

		public virtual void OnUpdate()
		{
		}

		public virtual void OnExit()
		{
		}

		/// <summary>
		/// Marks the action finished.
		/// </summary>
		public void Finish()
		{
			this.Finished = true;
		}
	}
}
