// Stand-in for the game engine's frame loop, Time and Input (UnityEngine.Time, Input): the frame
// time and axis values that the files read, and the frame step and axis setting that the host's part
// uses to drive them.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// The time of the current frame.
	/// </summary>
	public static class Time
	{
		/// <summary>
		/// Seconds the current frame stands for; set by the frame step.
		/// </summary>
		public static float deltaTime { get; internal set; }
	}

	/// <summary>
	/// The input axes.
	/// </summary>
	public static class Input
	{
		private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		/// <summary>
		/// The value of the named axis, 0 where none is set.
		/// </summary>
		public static float GetAxis( string axisName )
		{
			float value;
			return axes.TryGetValue( axisName, out value ) ? value : 0f;
		}

		/// <summary>
		/// Sets the named axis, as a device would (the host's part).
		/// </summary>
		public static void SetAxis( string axisName, float value )
		{
			axes[ axisName ] = value;
		}
	}

	/// <summary>
	/// The engine's main loop (the host's part).
	/// </summary>
	public static class EngineLoop
	{
		/// <summary>
		/// Runs one frame of the given length: sets Time.deltaTime, then calls Update on every
		/// enabled behaviour of every live GameObject that has one, after Start on its first frame.
		/// </summary>
		public static void Step( float deltaTime )
		{
			Time.deltaTime = deltaTime;
			foreach( var gameObject in GameObject.live.ToArray() )
			{
				foreach( var component in gameObject.components.ToArray() )
				{
					if( component is Behaviour behaviour && behaviour.enabled )
					{
						if( !behaviour.started )
						{
							behaviour.started = true;
							GameObject.SendMessage( component, "Start" );
						}
						GameObject.SendMessage( component, "Update" );
					}
				}
			}
		}
	}
}
