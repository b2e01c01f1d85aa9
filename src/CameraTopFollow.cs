using UnityEngine;

public class CameraTopFollow : MonoBehaviour 
{
    public Transform myTarget;

	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
        // Height stays fixed; the offset is world -Z, so target z 5 gives z -5.
        transform.position = new Vector3(myTarget.position.x, transform.position.y, myTarget.position.z - 10f);
        transform.LookAt(myTarget.position);
	}
}
