/*
 * When enabled, slides the object from a toward b, arriving 10/speed seconds after the last
 * restart. A random delay between delay[0] and delay[1] restarts the run, and when disabled the
 * object stays at b.
 */
using UnityEngine;

public class Move : MonoBehaviour 
{
	public bool enabled = false;

	public Vector3 a;
	public Vector3 b;

	public float speed;
	private float t = 0;
	
	private float timer = 0f;

	public float[] delay = new float [2];

	// Update is called once per frame
	void Update () 
	{

		if ( enabled )
		{
			transform.position = Vector3.Lerp ( a, b, ( Time.time - t ) * 0.1f * speed );
			
			timer -= Time.deltaTime;
			if ( timer <= 0 )
			{
				transform.position = new Vector3 ( a.x, a.y + Random.Range( -100, 100 ), a.z);
				t = Time.time;
				timer = Random.Range( delay[0], delay[1] );
			}
		}
		else
		{
			transform.position = b;
		}
	}
}
