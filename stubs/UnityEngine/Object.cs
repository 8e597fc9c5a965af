// Stand-in for the game engine's base object (UnityEngine.Object): only what this project's files
// and the host's part use. The engine itself is not in the repository and no registry serves it.

namespace UnityEngine
{
	/// <summary>
	/// Base of every engine object: a name, and removal from the scene.
	/// </summary>
	public class Object
	{
		/// <summary>
		/// The object's name.
		/// </summary>
		public string name { get; set; }

		/// <summary>
		/// Removes a GameObject, with its components, from the scene, or one component from its
		/// GameObject; the frame step and the lookups no longer see it.
		/// </summary>
		public static void Destroy( Object obj )
		{
			if( obj is GameObject gameObject )
			{
				GameObject.live.Remove( gameObject );
			}
			else if( obj is Component component )
			{
				component.gameObject.components.Remove( component );
			}
		}
	}
}
