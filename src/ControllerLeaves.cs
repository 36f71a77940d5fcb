/*
 * Shows or hides three assigned objects, each only when its setter receives exactly "yes"; any
 * other string, including null, hides it.
 */
using UnityEngine;

public class ControllerLeaves : MonoBehaviour 
{
	public GameObject leaves;
	public GameObject clouds;
    public GameObject more;

	private void setParticlesEnable( string value )
	{
		leaves.SetActive ( value == "yes" );
	}

	private void setCloudsEnable( string value )
	{
		clouds.SetActive ( value == "yes" );
	}
    private void setMoreEnable(string value)
    {
        more.SetActive(value == "yes");
    }
}
