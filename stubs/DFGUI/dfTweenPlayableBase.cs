// Stand-in for the GUI library's tween base (dfTweenPlayableBase) and its event handler type
// (TweenNotification): the name, the playing state, the start message and the on/off switch that
// every tween and the tween group share.
using UnityEngine;

/// <summary>
/// Handler of a tween event; it gets the tween or group that raised the event.
/// </summary>
public delegate void TweenNotification( dfTweenPlayableBase sender );

/// <summary>
/// Base of every tween and of the tween group.
/// </summary>
public abstract class dfTweenPlayableBase : MonoBehaviour
{
	#region Name and state

	/// <summary>
	/// The name by which a group switches this tween on and off.
	/// </summary>
	public string TweenName { get; set; }

	/// <summary>
	/// Whether it is playing.
	/// </summary>
	public abstract bool IsPlaying { get; }

	#endregion

	#region Playing

	/// <summary>
	/// Whether Start plays it.
	/// </summary>
	public bool AutoStart { get; set; }

	/// <summary>
	/// The engine's start message: plays it when AutoStart is set.
	/// </summary>
	public void Start()
	{
		if( this.AutoStart )
			this.Play();
	}

	/// <summary>
	/// Plays it from its beginning and raises TweenStarted.
	/// </summary>
	public abstract void Play();

	#endregion

	#region On and off

	/// <summary>
	/// Switches the component on: the frame step updates it again.
	/// </summary>
	public void Enable()
	{
		this.enabled = true;
	}

	/// <summary>
	/// Switches the component off: the frame step passes over it.
	/// </summary>
	public void Disable()
	{
		this.enabled = false;
	}

	#endregion
}
