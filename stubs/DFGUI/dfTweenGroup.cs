// Stand-in for the GUI library's tween group (dfTweenGroup): it plays, stops, pauses and resets its
// enabled member tweens together, switches members on and off by name, and tells when the members it
// played have all completed.
using System.Collections.Generic;

/// <summary>
/// A group of tweens played together.
/// </summary>
public class dfTweenGroup : dfTweenPlayableBase
{
	#region Events

	public event TweenNotification TweenStarted;

	public event TweenNotification TweenStopped;

	public event TweenNotification TweenPaused;

	public event TweenNotification TweenReset;

	public event TweenNotification TweenCompleted;

	#endregion

	#region Members

	/// <summary>
	/// The members played by the last Play that have not completed yet.
	/// </summary>
	private readonly List<dfTween> running = new List<dfTween>();

	/// <summary>
	/// The member tweens (the host's part fills the list).
	/// </summary>
	public List<dfTween> Tweens { get; } = new List<dfTween>();

	/// <summary>
	/// Whether a member is playing.
	/// </summary>
	public override bool IsPlaying
	{
		get { return this.Tweens.Exists( tween => tween.IsPlaying ); }
	}

	/// <summary>
	/// Switches on the members named tweenName.
	/// </summary>
	public void EnableTween( string tweenName )
	{
		foreach( var tween in this.Tweens )
		{
			if( tween.TweenName == tweenName )
				tween.Enable();
		}
	}

	/// <summary>
	/// Switches off the members named tweenName.
	/// </summary>
	public void DisableTween( string tweenName )
	{
		foreach( var tween in this.Tweens )
		{
			if( tween.TweenName == tweenName )
				tween.Disable();
		}
	}

	#endregion

	#region Playback

	/// <summary>
	/// Plays the enabled members and raises TweenStarted; TweenCompleted follows once they have
	/// all completed.
	/// </summary>
	public override void Play()
	{
		this.Forget();
		foreach( var tween in this.Tweens )
		{
			if( !tween.enabled )
				continue;
			tween.TweenCompleted += this.OnTweenCompleted;
			this.running.Add( tween );
			tween.Play();
		}
		this.TweenStarted?.Invoke( this );
	}

	/// <summary>
	/// Stops the enabled members and raises TweenStopped; the group no longer waits for them.
	/// </summary>
	public void Stop()
	{
		this.Tweens.FindAll( tween => tween.enabled ).ForEach( tween => tween.Stop() );
		this.Forget();
		this.TweenStopped?.Invoke( this );
	}

	/// <summary>
	/// Holds the enabled members where they are and raises TweenPaused (the host's part: no
	/// action pauses a group).
	/// </summary>
	public void Pause()
	{
		this.Tweens.FindAll( tween => tween.enabled ).ForEach( tween => tween.Pause() );
		this.TweenPaused?.Invoke( this );
	}

	/// <summary>
	/// Puts the enabled members back to their beginning and raises TweenReset.
	/// </summary>
	public void Reset()
	{
		this.Tweens.FindAll( tween => tween.enabled ).ForEach( tween => tween.Reset() );
		this.TweenReset?.Invoke( this );
	}

	private void OnTweenCompleted( dfTweenPlayableBase sender )
	{
		var tween = (dfTween)sender;
		tween.TweenCompleted -= this.OnTweenCompleted;
		this.running.Remove( tween );
		if( this.running.Count == 0 )
			this.TweenCompleted?.Invoke( this );
	}

	/// <summary>
	/// Stops waiting for the members of the last Play.
	/// </summary>
	private void Forget()
	{
		foreach( var tween in this.running )
		{
			tween.TweenCompleted -= this.OnTweenCompleted;
		}
		this.running.Clear();
	}

	#endregion
}
