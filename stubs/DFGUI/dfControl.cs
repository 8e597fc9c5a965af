// Stand-in for the GUI library's base control (dfControl): the properties and events that the
// Control actions use, and a few input entry points through which the host's part plays the
// library's input handling (focus, mouse, keys, drag). It draws nothing.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of every GUI control: stored appearance values, enabled and visible state with change
/// events, and focus, mouse, key and drag events.
/// </summary>
public class dfControl : MonoBehaviour
{
	#region Stored values

	public Color32 Color { get; set; } = new Color32( 255, 255, 255, 255 );

	public Color32 DisabledColor { get; set; } = new Color32( 255, 255, 255, 255 );

	public float Height { get; set; }

	public Vector2 HotZoneScale { get; set; } = new Vector2( 1f, 1f );

	public bool IsInteractive { get; set; } = true;

	#endregion

	#region Size and position

	/// <summary>
	/// The control's width; with Height its size, reaching from its GameObject's position along x
	/// and y.
	/// </summary>
	public float Width { get; set; }

	/// <summary>
	/// The controls on the GameObjects right under this one, in the order of the hierarchy.
	/// </summary>
	protected List<dfControl> ChildControls()
	{
		var controls = new List<dfControl>();
		for( int i = 0; i < this.transform.childCount; i++ )
		{
			var control = this.transform.GetChild( i ).GetComponent<dfControl>();
			if( control != null )
				controls.Add( control );
		}
		return controls;
	}

	#endregion

	#region Enabled and visible

	private bool isEnabled = true;
	private bool isVisible = true;

	public event Action<dfControl, bool> IsEnabledChanged;

	public event Action<dfControl, bool> IsVisibleChanged;

	/// <summary>
	/// Whether the control takes input; a new value raises IsEnabledChanged.
	/// </summary>
	public bool IsEnabled
	{
		get { return this.isEnabled; }
		set { this.SetAndRaise( ref this.isEnabled, value, this.IsEnabledChanged ); }
	}

	/// <summary>
	/// Whether the control is shown; a new value raises IsVisibleChanged.
	/// </summary>
	public bool IsVisible
	{
		get { return this.isVisible; }
		set { this.SetAndRaise( ref this.isVisible, value, this.IsVisibleChanged ); }
	}

	/// <summary>
	/// Stores a new value in a property's field and raises the property's change event with it;
	/// the same value again changes nothing and raises nothing.
	/// </summary>
	protected void SetAndRaise<T>( ref T field, T value, Action<dfControl, T> changed )
	{
		if( EqualityComparer<T>.Default.Equals( field, value ) )
			return;
		field = value;
		changed?.Invoke( this, value );
	}

	#endregion

	#region Focus

	/// <summary>
	/// The control that has the input focus, or null.
	/// </summary>
	public static dfControl ActiveControl { get; private set; }

	public event Action<dfControl, dfFocusEventArgs> EnterFocus;

	public event Action<dfControl, dfFocusEventArgs> GotFocus;

	public event Action<dfControl, dfFocusEventArgs> LeaveFocus;

	public event Action<dfControl, dfFocusEventArgs> LostFocus;

	/// <summary>
	/// Whether this control has the input focus.
	/// </summary>
	public bool HasFocus
	{
		get { return ActiveControl == this; }
	}

	/// <summary>
	/// Whether this control or one below it has the input focus.
	/// </summary>
	public bool ContainsFocus
	{
		get
		{
			for( var control = ActiveControl; control != null; control = ParentControl( control ) )
			{
				if( control == this )
					return true;
			}
			return false;
		}
	}

	/// <summary>
	/// Gives this control the input focus (the host's part): the control that had it loses it
	/// first; then EnterFocus and GotFocus are raised.
	/// </summary>
	public void Focus()
	{
		if( this.HasFocus )
			return;
		ActiveControl?.Unfocus();
		ActiveControl = this;
		var args = new dfFocusEventArgs( this );
		this.EnterFocus?.Invoke( this, args );
		this.GotFocus?.Invoke( this, args );
	}

	/// <summary>
	/// Takes the input focus from this control (the host's part), raising LeaveFocus and LostFocus.
	/// </summary>
	public void Unfocus()
	{
		if( !this.HasFocus )
			return;
		ActiveControl = null;
		var args = new dfFocusEventArgs( this );
		this.LeaveFocus?.Invoke( this, args );
		this.LostFocus?.Invoke( this, args );
	}

	private static dfControl ParentControl( dfControl control )
	{
		var parent = control.transform.parent;
		return parent != null ? parent.GetComponent<dfControl>() : null;
	}

	#endregion

	#region Mouse, keys and drag

	public event Action<dfControl, dfMouseEventArgs> MouseEnter;

	public event Action<dfControl, dfMouseEventArgs> MouseDown;

	public event Action<dfControl, dfKeyEventArgs> KeyDown;

	public event Action<dfControl, dfKeyEventArgs> KeyPress;

	public event Action<dfControl, dfKeyEventArgs> KeyUp;

	public event Action<dfControl, dfDragEventArgs> DragStart;

	/// <summary>
	/// Whether the mouse is over this control.
	/// </summary>
	public bool ContainsMouse { get; private set; }

	/// <summary>
	/// The mouse enters the control (the host's part).
	/// </summary>
	public void RaiseMouseEnter()
	{
		this.ContainsMouse = true;
		this.MouseEnter?.Invoke( this, new dfMouseEventArgs( this ) );
	}

	/// <summary>
	/// The mouse leaves the control (the host's part).
	/// </summary>
	public void RaiseMouseLeave()
	{
		this.ContainsMouse = false;
	}

	/// <summary>
	/// A mouse button is pressed over the control (the host's part).
	/// </summary>
	public void RaiseMouseDown()
	{
		this.MouseDown?.Invoke( this, new dfMouseEventArgs( this ) );
	}

	/// <summary>
	/// A key is pressed and released over the control (the host's part): KeyDown, KeyPress, KeyUp.
	/// </summary>
	public void RaiseKeyPress( char character )
	{
		var args = new dfKeyEventArgs( this, character );
		this.KeyDown?.Invoke( this, args );
		this.KeyPress?.Invoke( this, args );
		this.KeyUp?.Invoke( this, args );
	}

	/// <summary>
	/// A drag starts on the control (the host's part).
	/// </summary>
	public void RaiseDragStart()
	{
		this.DragStart?.Invoke( this, new dfDragEventArgs( this ) );
	}

	#endregion
}
