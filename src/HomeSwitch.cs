/*
 * Slides this object sideways between three stops and passes on scene and animation switches.
 * Start records the starting position and caches the direct children of three roots, which the
 * enable methods later toggle. SetCamOffset and SetSimulateCamOffset set a shared offset factor
 * that LateUpdate eases the x position toward, and SendRotationChanged can freeze that easing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HomeSwitch : MonoBehaviour 
{
	private Vector3 newPosition;
	public float scaleFactor = 4f;

	/// <summary>
	/// Offset factor, normally 0, 0.5 or 1, with 0.5 as the centre stop.
	/// </summary>
	private float camOffsetFactor = 0.5f;

	public float camSpeed = 0.1f;

	public GameObject treeVetka;
	private ArrayList treeVetkaList;

	public GameObject pinstripes;
	private ArrayList pinstripeList;

	public GameObject kids;

	private ArrayList kidsList;

	private Vector3 startPos;

	bool swipeEnable = true;


	private static Dictionary<string, int> d;



	// Use this for initialization
	void Start () 
	{
		startPos = transform.position;
		

		treeVetkaList = new ArrayList();

		foreach( Transform child in treeVetka.transform )
		{
			treeVetkaList.Add ( child );
		}


		pinstripeList = new ArrayList ();

		foreach ( Transform child in pinstripes.transform )
		{
			pinstripeList.Add( child );
		}

		kidsList = new ArrayList ();

		foreach ( Transform child in kids.transform )
		{
			kidsList.Add( child );
		}

	}

	// Update is called once per frame
	void LateUpdate () 
	{
		if ( !swipeEnable )
			return;

		// With scaleFactor 4, a factor of 1.0 gives x = 2, 0.5 gives 0 and 0.0 gives -2.
		newPosition.x = ( camOffsetFactor - 0.5f ) * scaleFactor;
		newPosition.y = transform.position.y;
		newPosition.z = transform.position.z;
		// Each frame covers camSpeed of the remaining distance, 10% by default, so the speed
		// depends on frame rate.
		transform.position = Vector3.Lerp ( transform.position, newPosition, camSpeed );
	}

	public void SetCamOffset( string offset )
	{
		// A failed parse sets the factor to 0 rather than keeping its previous value.
		float.TryParse ( offset, out camOffsetFactor );
	}


	public void SetSimulateCamOffset( string swipe )
	{
		if ( !swipeEnable )
			return;

		// The two checks in each branch are exclusive, so one swipe moves only one stop: RIGHT
		// goes 1.0 to 0.5 to 0.0, LEFT goes 0.0 to 0.5 to 1.0, and a swipe past either end does
		// nothing.
		if ( swipe == "RIGHT" )
		{
			if ( camOffsetFactor > 0.49f && camOffsetFactor < 0.51f ) 
				SetCamOffset( "0.0" );

			if ( camOffsetFactor >= 0.51f && camOffsetFactor <= 1.0f ) 
				SetCamOffset( "0.5" );
		}

		else if ( swipe == "LEFT" )
		{
			if ( camOffsetFactor > 0.49f && camOffsetFactor < 0.51f )
				SetCamOffset( "1.0" );

			if ( camOffsetFactor >= 0.0f && camOffsetFactor <= 0.49f ) 
				SetCamOffset( "0.5" );
		}
	}

	public void enableTreeBranchAnimation( string value )
	{
		bool animValue = value == "yes";

		foreach ( Transform vetka in treeVetkaList )
		{
			// Every cached child needs an ObjectRotation component; without one GetComponent
			// returns null and this line throws.
			vetka.GetComponent<ObjectRotation>().enabled = animValue;
		}
	}

	public void enablePinstripeAnimation( string value )
	{
		bool animValue = value == "yes";
		
		foreach ( Transform pinstripe in pinstripeList )
		{
			pinstripe.GetComponent<ObjectRotation>().enabled = animValue;
		}
	}

	public void enableKidsAnimation( string value )
	{
		bool animValue = value == "yes";
		
		foreach ( Transform kid in kidsList )
		{
			kid.GetComponent<ObjectRotation>().enabled = animValue;
		}
	}


	public void setBackground( string value )
	{

		// Loading is skipped when the requested scene is already loaded, and unrecognised values
		// do nothing.
		switch ( value )
		{
		case "morning" :
			if ( Application.loadedLevelName == "1Morning" )
				return;
				
				Debug.Log ( "____UNITY 1Morning" );
				Application.LoadLevel( "1Morning" );
				break;

		case "day" :
			if ( Application.loadedLevelName == "2Day" )
				return;
				
				Debug.Log ( "____UNITY 2Day" );
				Application.LoadLevel( "2Day" );
				break;

		case "evening" :
			if ( Application.loadedLevelName == "3Evening" )
				return;

				Debug.Log ( "____UNITY 3Evening" );
				Application.LoadLevel( "3Evening" );
				break;

		case "night" :
			if ( Application.loadedLevelName == "4Night" )
				return;

				Debug.Log ( "____UNITY 4Night" );
				Application.LoadLevel( "4Night" );
				break;
		}

	}

	public void SendRotationChanged( string value )
	{
		if ( value == "Landscape" )
		{
			// Landscape stops LateUpdate and swipes and snaps the object back to where Start found
			// it.
			swipeEnable = false;
			transform.position = startPos;

		}
		else
		{
			swipeEnable = true;
		}
	}

}
