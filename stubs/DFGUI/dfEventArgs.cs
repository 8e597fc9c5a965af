// Stand-in for the GUI library's event argument classes (dfFocusEventArgs, dfMouseEventArgs,
// dfKeyEventArgs, dfDragEventArgs): each names the control that raised it.

/// <summary>
/// Arguments of a control event: the control it came from.
/// </summary>
public class dfControlEventArgs
{
	public dfControlEventArgs( dfControl source )
	{
		this.Source = source;
	}

	public dfControl Source { get; private set; }

	public override string ToString()
	{
		return string.Format( "{0} from {1}", this.GetType().Name, this.Source.name );
	}
}

public class dfFocusEventArgs : dfControlEventArgs
{
	public dfFocusEventArgs( dfControl source ) : base( source ) { }
}

public class dfMouseEventArgs : dfControlEventArgs
{
	public dfMouseEventArgs( dfControl source ) : base( source ) { }
}

public class dfDragEventArgs : dfControlEventArgs
{
	public dfDragEventArgs( dfControl source ) : base( source ) { }
}

/// <summary>
/// Arguments of a key event: the control and the key's character.
/// </summary>
public class dfKeyEventArgs : dfControlEventArgs
{
	public dfKeyEventArgs( dfControl source, char character ) : base( source )
	{
		this.Character = character;
	}

	public char Character { get; private set; }

	public override string ToString()
	{
		return string.Format( "key '{0}' on {1}", this.Character, this.Source.name );
	}
}
