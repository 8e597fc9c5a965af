// Stand-in for the game engine's component classes (UnityEngine.Component, Behaviour and
// MonoBehaviour): only the members that this project's files and the host's part use.
namespace UnityEngine
{
	/// <summary>
	/// A part attached to a GameObject.
	/// </summary>
	public class Component : Object
	{
		/// <summary>
		/// The GameObject this component is attached to.
		/// </summary>
		public GameObject gameObject { get; internal set; }

		/// <summary>
		/// The Transform of the GameObject this component is attached to.
		/// </summary>
		public Transform transform
		{
			get { return this.gameObject.transform; }
		}

		/// <summary>
		/// The first component of type T on the same GameObject, or null.
		/// </summary>
		public T GetComponent<T>() where T : Component
		{
			return this.gameObject.GetComponent<T>();
		}
	}

	/// <summary>
	/// A component that can be switched on and off.
	/// </summary>
	public class Behaviour : Component
	{
		/// <summary>
		/// Whether the component is on; the frame step passes over one that is off.
		/// </summary>
		public bool enabled { get; set; } = true;

		/// <summary>
		/// Whether the frame step has sent the Start message.
		/// </summary>
		internal bool started;
	}

	/// <summary>
	/// Base of the behaviours written for the engine.
	/// </summary>
	public class MonoBehaviour : Behaviour
	{
		/// <summary>
		/// Whether the engine lays out this behaviour's immediate-mode GUI; kept, not used.
		/// </summary>
		public bool useGUILayout { get; set; } = true;
	}
}
