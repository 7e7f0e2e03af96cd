/*
 * Spins its object, and the rings parented to it, around Y each frame.
 */
using UnityEngine;

public class rotator : MonoBehaviour {

    private float rotationX;
    public float speed = 100f;


    void Update()
    {

        transform.Rotate(new Vector3(0, speed*Time.deltaTime, 0));
    }
}
