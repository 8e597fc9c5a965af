// Stand-in for the GUI library's panel (dfPanel): a control that holds other controls and can
// resize itself to them.
using System;

/// <summary>
/// A control that holds other controls, its children in the transform hierarchy.
/// </summary>
public class dfPanel : dfControl
{
	#region Fit to contents

	/// <summary>
	/// Resizes the panel so that it just encloses its child controls (the controls on the
	/// GameObjects right under it): its corner stays, and Width and Height reach the farthest
	/// edge of any child, from the child's position and size.
	/// </summary>
	public void FitToContents()
	{
		float width = 0f;
		float height = 0f;
		foreach( var child in this.ChildControls() )
		{
			width = Math.Max( width, child.transform.position.x + child.Width - this.transform.position.x );
			height = Math.Max( height, child.transform.position.y + child.Height - this.transform.position.y );
		}
		this.Width = width;
		this.Height = height;
	}

	#endregion
}
