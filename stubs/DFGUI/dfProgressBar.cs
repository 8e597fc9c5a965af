// Stand-in for the GUI library's progress bar (dfProgressBar): stored appearance values, and a
// Value kept within its range.
using System;
using UnityEngine;

/// <summary>
/// A control that shows a value within a range.
/// </summary>
public class dfProgressBar : dfControl
{
	#region Stored values

	public bool ActAsSlider { get; set; }

	public string BackgroundSprite { get; set; }

	public Color32 ProgressColor { get; set; } = new Color32( 255, 255, 255, 255 );

	public string ProgressSprite { get; set; }

	#endregion

	#region Range and value

	private float minValue = 0f;
	private float maxValue = 1f;
	private float value;

	/// <summary>
	/// The low end of the range; a new one brings Value back within the range.
	/// </summary>
	public float MinValue
	{
		get { return this.minValue; }
		set
		{
			this.minValue = value;
			this.Value = this.value;
		}
	}

	/// <summary>
	/// The high end of the range; a new one brings Value back within the range.
	/// </summary>
	public float MaxValue
	{
		get { return this.maxValue; }
		set
		{
			this.maxValue = value;
			this.Value = this.value;
		}
	}

	/// <summary>
	/// The value shown; one set outside MinValue..MaxValue is kept at the nearer end.
	/// </summary>
	public float Value
	{
		get { return this.value; }
		set { this.value = Math.Max( this.minValue, Math.Min( this.maxValue, value ) ); }
	}

	#endregion
}
