// Stand-in for the game engine's Camera: a behaviour that renders nothing, and the main camera
// lookup.
namespace UnityEngine
{
	/// <summary>
	/// A camera in the scene.
	/// </summary>
	public class Camera : Behaviour
	{
		/// <summary>
		/// The first enabled camera whose GameObject is tagged "MainCamera", or null.
		/// </summary>
		public static Camera main
		{
			get
			{
				foreach( var gameObject in GameObject.live )
				{
					var camera = gameObject.GetComponent<Camera>();
					if( camera != null && camera.enabled && gameObject.tag == "MainCamera" )
					{
						return camera;
					}
				}
				return null;
			}
		}
	}
}
