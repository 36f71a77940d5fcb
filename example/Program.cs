/*
 * Builds a scene in code, then reads lines from standard input, each naming an object, a method
 * and an optional value. The named method is called on every script of that object, one second of
 * frames is played, and a summary is printed: the loaded scene, the camera position, the first
 * branch's z angle, which groups are active and the bird's position. A line whose object is
 * unknown, or that has only one word, prints an error instead. BuildScene must run first, since
 * Send, State and Active find objects by name.
 */
using System;
using UnityEngine;

/// <summary>
/// The host's part: builds the scene's objects in code, then sends each input line "object method [value]"
/// to that object as the wallpaper's native side does, plays one second of frames and prints the state.
/// </summary>
public static class Program
{
	/// <summary>
	/// Frame length in seconds. Play divides a span by it, so one second is fifty frames.
	/// </summary>
	const float Step = 0.02f;

	public static void Main()
	{
		BuildScene();
		string line;
		while ( ( line = Console.ReadLine() ) != null )
		{
			Console.WriteLine( Send( line ) ? State() : "no object or method: " + line );
		}
	}

	public static void BuildScene()
	{
		GameObject.NewScene();
		GameObject camera = new GameObject( "HomeSwitch" );
		camera.transform.position = new Vector3( 0, 1, -10 );
		HomeSwitch homeSwitch = camera.AddComponent<HomeSwitch>();
		homeSwitch.treeVetka = Group( "treeVetka" );
		homeSwitch.pinstripes = Group( "pinstripes" );
		homeSwitch.kids = Group( "kids" );
		ControllerLeaves controller = new GameObject( "ControllerLeaves" ).AddComponent<ControllerLeaves>();
		controller.leaves = new GameObject( "leaves" );
		controller.clouds = new GameObject( "clouds" );
		controller.more = new GameObject( "more" );
		Move move = new GameObject( "Bird" ).AddComponent<Move>();
		move.a = new Vector3( -10, 0, 0 );
		move.b = new Vector3( 10, 0, 0 );
		move.speed = 2;
		move.delay = new float[] { 8, 12 };
		move.enabled = true;
		// The scene starts before the native side sends anything.
		GameObject.PlayFrame( 0 );
	}

	static GameObject Group( string name )
	{
		GameObject group = new GameObject( name );
		// Each group gets three children, named name0 to name2, each with an ObjectRotation. State
		// reads the angle of treeVetka0.
		for ( int i = 0; i < 3; i++ )
		{
			new GameObject( name + i ).AddComponent<ObjectRotation>().transform.SetParent( group.transform );
		}
		return group;
	}

	public static bool Send( string line )
	{
		// Splitting into at most three parts keeps a value with spaces whole: "leaves SetActive a
		// b" gives the value "a b".
		string[] words = line.Split( ' ', 3 );
		GameObject target = GameObject.Find( words[0] );
		if ( target == null || words.Length < 2 )
			return false;
		// A method that no script of the object has is skipped silently, yet the line still counts
		// as sent.
		target.SendMessage( words[1], words.Length > 2 ? words[2] : null );
		Play( 1 );
		return true;
	}

	public static void Play( float seconds )
	{
		// Round keeps a quotient just under a whole number from losing a frame.
		for ( int i = 0; i < Math.Round( seconds / Step ); i++ )
			GameObject.PlayFrame( Step );
	}

	static string State()
	{
		return $"scene {Application.loadedLevelName}; camera {GameObject.Find( "HomeSwitch" ).transform.position}; "
			+ $"branch z {GameObject.Find( "treeVetka0" ).transform.eulerAngles.z:F2}; leaves {Active( "leaves" )}, "
			+ $"clouds {Active( "clouds" )}, more {Active( "more" )}; bird {GameObject.Find( "Bird" ).transform.position}";
	}

	static bool Active( string name ) { return GameObject.Find( name ).activeSelf; }
}
