/*
 * Moves the camera only in height, keeping X and Z fixed, toward the ball it finds at start. It
 * begins level with the win object.
 */
using UnityEngine;

public class camFollow : MonoBehaviour {

    private Vector3 target;
    private Transform player;

    public Transform win;

    private bool atStart = true;

	void Start () {
        transform.position = new Vector3(transform.position.x, win.position.y, transform.position.z);

        player = FindObjectOfType<player>().transform;
    }

	void Update () {
        if (player)
        {
            target = new Vector3(transform.position.x, player.position.y, transform.position.z);

            // During the opening glide the camera eases toward the ball by Time.deltaTime per
            // frame, upward or downward.
            if (atStart == true)
            {
                transform.position = Vector3.Lerp(transform.position, target, Time.deltaTime);
            }

            // Once the camera is above the ball, the glide ends for good and the camera eases down
            // four times faster, so from then on it follows downward only.
            if (transform.position.y > player.position.y)
            {
                atStart = false;
                transform.position = Vector3.Lerp(transform.position, target, Time.deltaTime * 4f);
            }
        }
    }
}
