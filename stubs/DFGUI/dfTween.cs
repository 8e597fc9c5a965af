// Stand-in for the GUI library's tweens (dfTweenColor32, dfTweenFloat, dfTweenRotation,
// dfTweenVector2, dfTweenVector4): their playback and timing, shared in dfTween. The kinds animate
// no value; only their time runs.
using UnityEngine;

/// <summary>
/// A tween: it plays for Length seconds of engine frames, can be paused, resumed, stopped and put
/// back to its beginning, and raises an event for each.
/// </summary>
public abstract class dfTween : dfTweenPlayableBase
{
	#region Events

	public event TweenNotification TweenStarted;

	public event TweenNotification TweenStopped;

	public event TweenNotification TweenPaused;

	public event TweenNotification TweenResumed;

	public event TweenNotification TweenReset;

	public event TweenNotification TweenCompleted;

	#endregion

	#region Timing

	private float elapsed;
	private bool isPlaying;
	private bool isPaused;

	/// <summary>
	/// Seconds the tween runs for (the host's part sets it).
	/// </summary>
	public float Length { get; set; } = 1f;

	/// <summary>
	/// Whether it is playing: from Play until Stop or completion; a paused tween still plays.
	/// </summary>
	public override bool IsPlaying
	{
		get { return this.isPlaying; }
	}

	#endregion

	#region Playback

	/// <summary>
	/// Plays the tween from its beginning, not paused, and raises TweenStarted.
	/// </summary>
	public override void Play()
	{
		this.elapsed = 0f;
		this.isPaused = false;
		this.isPlaying = true;
		this.TweenStarted?.Invoke( this );
	}

	/// <summary>
	/// Stops the tween where it is and raises TweenStopped.
	/// </summary>
	public void Stop()
	{
		this.isPlaying = false;
		this.isPaused = false;
		this.TweenStopped?.Invoke( this );
	}

	/// <summary>
	/// Holds the tween where it is and raises TweenPaused.
	/// </summary>
	public void Pause()
	{
		this.isPaused = true;
		this.TweenPaused?.Invoke( this );
	}

	/// <summary>
	/// Lets a held tween run on and raises TweenResumed.
	/// </summary>
	public void Resume()
	{
		this.isPaused = false;
		this.TweenResumed?.Invoke( this );
	}

	/// <summary>
	/// Puts the tween back to its beginning and raises TweenReset; whether it plays is unchanged.
	/// </summary>
	public void Reset()
	{
		this.elapsed = 0f;
		this.TweenReset?.Invoke( this );
	}

	/// <summary>
	/// One engine frame: a playing, unpaused tween advances by the frame time; once Length has
	/// run it stops playing and raises TweenCompleted.
	/// </summary>
	protected void Update()
	{
		if( !this.isPlaying || this.isPaused )
			return;
		this.elapsed += Time.deltaTime;
		if( this.elapsed < this.Length )
			return;
		this.isPlaying = false;
		this.TweenCompleted?.Invoke( this );
	}

	#endregion
}

/// <summary>
/// A tween of a Color32 value.
/// </summary>
public class dfTweenColor32 : dfTween
{
}

/// <summary>
/// A tween of a float value.
/// </summary>
public class dfTweenFloat : dfTween
{
}

/// <summary>
/// A tween of a rotation.
/// </summary>
public class dfTweenRotation : dfTween
{
}

/// <summary>
/// A tween of a Vector2 value.
/// </summary>
public class dfTweenVector2 : dfTween
{
}

/// <summary>
/// A tween of a Vector4 value.
/// </summary>
public class dfTweenVector4 : dfTween
{
}
