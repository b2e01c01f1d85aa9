using UnityEngine;

public class FollowAngle : MonoBehaviour 
{
    public Transform myTarget;

	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
        // Copies the target's world rotation each frame, with no smoothing or offset.
        transform.rotation = Quaternion.Euler(myTarget.rotation.eulerAngles);
	}
}
