using UnityEngine;

public class camFollow : MonoBehaviour {

    private Vector3 camfollow;
    private Transform player;

    public Transform win;

    private bool yes = true;

	void Start () {
        transform.position = new Vector3(transform.position.x, win.position.y, transform.position.z);

        player = FindObjectOfType<player>().transform;
    }

	void Update () {
        if (player)
        {
            camfollow = new Vector3(transform.position.x, player.position.y, transform.position.z);

            if (yes == true)
            {
                transform.position = Vector3.Lerp(transform.position, camfollow, Time.deltaTime * 1);
            }

            if (transform.position.y > player.transform.position.y)
            {
                yes = false;
                transform.position = Vector3.Lerp(transform.position, camfollow, Time.deltaTime * 4f);
            }
        }
    }
}
