using UnityEngine;

public class ObjectRotation : MonoBehaviour
{
	//limits of rotation

	public float min = 3.0f;
	public float max = 3.0f;
	public float speed = 1.0f;

	//quaternions of rotation
	private Quaternion minQuaternion;
	private Quaternion maxQuaternion;
	private bool directionToMin = true;

	// Use this for initialization
	void Start ()
	{
		// Both bounds are taken from the z angle at start, so the object sways around its initial
		// tilt by +max and -min degrees.
		maxQuaternion = Quaternion.AngleAxis(transform.eulerAngles.z + max, Vector3.forward);		
		minQuaternion = Quaternion.AngleAxis(transform.eulerAngles.z - min, Vector3.forward);
	}

	// Update is called once per frame
	void Update ()
	{
		//checking to which angle to rotate
		if (directionToMin) 
		{
			//rotating object
			transform.rotation = Quaternion.RotateTowards(transform.rotation, minQuaternion, Time.deltaTime * speed);
			//if is close to min rotation pos - change direction
			if (Quaternion.Angle (transform.rotation, minQuaternion) < 0.02) 
				directionToMin = false;
		} 
		else 
		{
			//rotating object
			transform.rotation = Quaternion.RotateTowards(transform.rotation, maxQuaternion, Time.deltaTime * speed);
			//if is close to max rotation pos - change direction
			if (Quaternion.Angle (transform.rotation, maxQuaternion) < 0.02) 
				directionToMin = true;
		}
	}
}
