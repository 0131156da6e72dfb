using UnityEngine;

public class LookingAt : MonoBehaviour {

    iMove imove;
    public Transform target;
	// Use this for initialization
	void Start () {
        imove = GetComponent<iMove>();
	}
	
	// Update is called once per frame
	void Update () {
        // Turns toward the target only while firing, so the facing set by movement is kept
        // otherwise.
        if (imove.isFiring)
        {
            transform.LookAt(target);
        }
	}
}
