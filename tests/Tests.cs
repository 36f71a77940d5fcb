/*
 * Drives the program the way its host does, through Program.Send lines of the form "object method
 * argument" and through Program.Play frames, then checks camera and bird positions, branch angles,
 * active flags, script enabled flags, the loaded level name and console output. xUnit makes a new
 * Tests instance for each fact, so the constructor rebuilds the scene before every test.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class Tests
{
	/// <summary>
	/// Cached once from GameObject.Find, which returns the first object with that name or null, so
	/// a missing name fails in the constructor.
	/// </summary>
	Transform camera, branch, bird;

	public Tests()
	{
		Program.BuildScene();
		camera = GameObject.Find( "HomeSwitch" ).transform;
		branch = GameObject.Find( "treeVetka0" ).transform;
		bird = GameObject.Find( "Bird" ).transform;
	}

	/// <summary>
	/// The precision of 1 compares after rounding to one decimal place.
	/// </summary>
	void AssertCameraX( string line, float x )
	{
		Program.Send( line );
		Assert.Equal( x, camera.position.x, 1 );
	}

	[Fact]
	public void OffsetPansCameraAndKeepsYAndZ()
	{
		AssertCameraX( "HomeSwitch SetCamOffset 1.0", 2 );
		Assert.Equal( 1, camera.position.y );
		Assert.Equal( -10, camera.position.z );
		// Text that does not parse as an offset is expected to put the camera at -2.
		AssertCameraX( "HomeSwitch SetCamOffset oops", -2 );
	}

	[Fact]
	public void SwipesStepOnceAndStopAtEitherEnd()
	{
		// Swipes move the camera in steps between -2, 0 and 2; a swipe past either end, or UP,
		// leaves it where it is.
		AssertCameraX( "HomeSwitch SetSimulateCamOffset RIGHT", -2 );
		AssertCameraX( "HomeSwitch SetSimulateCamOffset RIGHT", -2 );
		AssertCameraX( "HomeSwitch SetSimulateCamOffset LEFT", 0 );
		AssertCameraX( "HomeSwitch SetSimulateCamOffset LEFT", 2 );
		AssertCameraX( "HomeSwitch SetSimulateCamOffset LEFT", 2 );
		AssertCameraX( "HomeSwitch SetSimulateCamOffset UP", 2 );
		AssertCameraX( "HomeSwitch SetSimulateCamOffset RIGHT", 0 );
	}

	[Fact]
	public void AnimationsSwitchOnlyForYes()
	{
		foreach ( string pair in new[] { "treeVetka TreeBranch", "pinstripes Pinstripe", "kids Kids" } )
		{
			ObjectRotation sway = GameObject.Find( pair.Split( ' ' )[0] + "2" ).GetComponent<ObjectRotation>();
			string method = "enable" + pair.Split( ' ' )[1] + "Animation";
			Program.Send( "HomeSwitch " + method + " no" );
			Assert.False( sway.enabled );
			Program.Send( "HomeSwitch " + method + " yes" );
			Assert.True( sway.enabled );
		}
		// Only the lowercase "yes" turns the sway on, so "Yes" stops it and the angle stays fixed
		// over the next second.
		Program.Send( "HomeSwitch enableTreeBranchAnimation Yes" );
		float z = branch.eulerAngles.z;
		Program.Play( 1 );
		Assert.Equal( z, branch.eulerAngles.z );
	}

	[Fact]
	public void TimeOfDayLoadsEachSceneOnce()
	{
		StringWriter log = new StringWriter();
		// Debug.Log writes to Console, so this captures the log; a single line shows that a
		// repeated scene and "noon" load nothing.
		Console.SetOut( log );
		Program.Send( "HomeSwitch setBackground evening" );
		Program.Send( "HomeSwitch setBackground evening" );
		Program.Send( "HomeSwitch setBackground noon" );
		Assert.Equal( "3Evening", Application.loadedLevelName );
		Assert.Equal( "____UNITY 3Evening" + Environment.NewLine, log.ToString() );
	}

	[Fact]
	public void LandscapeHoldsCameraAtStartUntilAnotherOrientation()
	{
		AssertCameraX( "HomeSwitch SetCamOffset 1.0", 2 );
		AssertCameraX( "HomeSwitch SendRotationChanged Landscape", 0 );
		AssertCameraX( "HomeSwitch SetCamOffset 0.0", 0 );
		AssertCameraX( "HomeSwitch SetSimulateCamOffset LEFT", 0 );
		AssertCameraX( "HomeSwitch SendRotationChanged Portrait", -2 );
		AssertCameraX( "HomeSwitch SetSimulateCamOffset LEFT", 0 );
	}

	[Fact]
	public void TogglesShowOnlyForYes()
	{
		foreach ( string name in new[] { "Particles", "Clouds", "More" } )
		{
			GameObject shown = GameObject.Find( name == "Particles" ? "leaves" : name.ToLower() );
			Program.Send( "ControllerLeaves set" + name + "Enable" );
			Assert.False( shown.activeSelf );
			Program.Send( "ControllerLeaves set" + name + "Enable yes" );
			Assert.True( shown.activeSelf );
		}
	}

	[Fact]
	public void BranchSwaysToMinThenBackToMax()
	{
		Program.Play( 1 );
		// Euler angles wrap into 0 to 360, so a turn of -1 degree reads as 359.
		Assert.Equal( 359, branch.eulerAngles.z, 1 );
		Program.Play( 6 );
		Assert.Equal( 1, branch.eulerAngles.z, 0 );
	}

	[Fact]
	public void MoveGoesFromAToBThenRestartsWhenItsTimerRunsOut()
	{
		Program.Play( 1 );
		Assert.Equal( -6, bird.position.x, 2 );
		Program.Play( 5 );
		Assert.Equal( 10, bird.position.x );
		// Steps in 0.02 s frames until the bird is back at -10; the cap at 13 s stops the loop if
		// it never returns.
		while ( bird.position.x != -10 && Time.time < 13 )
			Program.Play( 0.02f );
		Assert.InRange( Time.time, 8, 12 );
		Assert.InRange( bird.position.y, -100, 99 );
		Program.Play( 0.02f );
		Assert.Equal( 0, bird.position.y );
		Assert.InRange( bird.position.x, -9.99, -9.9 );
	}

	[Fact]
	public void MoveStaysAtBWhenNotEnabled()
	{
		// PlayFrame skips disabled scripts, so Start never runs and the bird keeps its starting x
		// of 10.
		GameObject.Find( "Bird" ).GetComponent<Move>().enabled = false;
		Program.Play( 0.02f );
		Assert.Equal( 10, bird.position.x );
	}
}
