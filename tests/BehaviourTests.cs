/*
 * Runs two behaviours through the frame step and checks the Transform each one moves; objects are
 * destroyed before asserting so later tests' frames skip them, and their Transforms stay readable.
 */
using UnityEngine;
using Xunit;

public class BehaviourTests
{
	[Fact]
	public void FighterFliesTowardNegativeZAtItsSpeedPerSecond()
	{
		var fighter = new GameObject( "fighter" );
		fighter.AddComponent<KW_Fighter2>();
		EngineLoop.Step( 0.5f );
		EngineLoop.Step( 0.25f );
		Object.Destroy( fighter );
		// The two steps add up to 0.75 s, so at 30.5 a second z should be -22.875.
		Assert.Equal( -30.5f * 0.75f, fighter.transform.position.z, 4 );
	}

	[Fact]
	public void MoveCamMovesTheMainCameraByAThirdOfTheAxes()
	{
		var mover = new GameObject( "mover" );
		mover.AddComponent<MoveCam>();
		var camera = new GameObject( "camera" );
		camera.AddComponent<Camera>();
		Input.SetAxis( "Horizontal", 0.6f );
		Input.SetAxis( "Vertical", -0.3f );
		EngineLoop.Step( 0.1f );
		// The camera is still untagged here, so Camera.main is null and nothing has moved.
		Assert.Equal( 0f, camera.transform.position.x );
		camera.tag = "MainCamera";
		EngineLoop.Step( 0.1f );
		Object.Destroy( mover );
		Object.Destroy( camera );
		// The expected values are 0.6 / 3 and -0.3 / 3, with no scaling by the 0.1 s frame.
		Assert.Equal( 0.2f, camera.transform.position.x, 4 );
		Assert.Equal( -0.1f, camera.transform.position.y, 4 );
	}
}
