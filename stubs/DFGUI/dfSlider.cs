// Stand-in for the GUI library's slider (dfSlider): a Value whose change is raised as an event,
// and the stored step size and thumb offset.
using System;
using UnityEngine;

/// <summary>
/// A control whose thumb the user drags to pick a value.
/// </summary>
public class dfSlider : dfControl
{
	#region Stored values

	public float StepSize { get; set; }

	public Vector2 ThumbOffset { get; set; }

	#endregion

	#region Value

	private float value;

	public event Action<dfControl, float> ValueChanged;

	/// <summary>
	/// The slider's value; a new value raises ValueChanged.
	/// </summary>
	public float Value
	{
		get { return this.value; }
		set { this.SetAndRaise( ref this.value, value, this.ValueChanged ); }
	}

	#endregion
}
