/*
 * Drives the ball and builds the level. Start picks a set of four ring prefabs, then stacks rings
 * under the rotator object down to a finish piece. Holding the mouse drives the ball down in smash
 * mode. Collisions either break rings for a combo score, bounce the ball, end the run on a plane
 * hit, or save progress and show the completion screen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class player : MonoBehaviour {
    
    public GameObject[] prefab = new GameObject[4];

    public GameObject[] model;
    public GameObject finish;
    public GameObject retry;
    public GameObject complete;
    public GameObject winParticle;
    public GameObject crushes;
    public GameObject playerParticles;

    private GameObject temp;
    private GameObject ring;

    private Rigidbody rb;
    private float height;
    private int j;
    private int k;
    private int m;
    private int count;
    private int score;
    public Text l;
    public Text Score;
    private int level;
    private int maxIndex = 1;

    private bool smash;
    private bool single;
    private bool go = true;
    
    public Material planeMat;
    public Material baseMat;

    private Animator anim;
    private AudioSource sound;

    public AudioClip fail;
    public AudioClip win;
    public AudioClip bounce;
    public AudioClip destroy;




    // Use this for initialization
    void Start () {

         ModelSelection();        

        // A level picked from the menu arrives as a 1-based button name; otherwise play continues
        // from the saved index.
        if (levelSelect.chosen == true)
        {
            level = int.Parse(levelSelect.level) - 1;
            l.text = "LEVEL " + (level + 1);
            
        }

        else
        {
            level = PlayerPrefs.GetInt("level");
            l.text = "LEVEL " + (level + 1);
        }

        sound = GetComponent<AudioSource>();
        anim = GetComponentInChildren<Animator>();
        // Hue can be anything, saturation 0.5 to 1, and value stays at 1; the base material is the
        // same colour with grey added.
        planeMat.color = Random.ColorHSV(0f, 1f, 0.5f, 1f, 1f, 1f);
        baseMat.color = planeMat.color + Color.grey;
        rb = GetComponent<Rigidbody>();
        height = 0; 


        // One ring is placed every 0.5 units down while height stays above -(level+4). At level 0
        // this gives 8 rings at 0 to -3.5 and the finish at -4; each later level adds two rings.
        while (height > (-level - 4))
        {
            // Levels below 20 draw from the first two prefabs, 20 to 49 from three, and 50 and up
            // from all four.
            if (level < 20)
            {
                ring = Instantiate(prefab[Random.Range(0, 2)]);
            }

            if (level >= 20 && level < 50)
            {
                ring = Instantiate(prefab[Random.Range(0, 3)]);
            }

            if (level >= 50)
            {
                ring = Instantiate(prefab[Random.Range(0, 4)]);
            }

            ring.transform.position = new Vector3(0, height - .01f , 0);
            // Each ring is turned 4 degrees further than the one above it, since height falls by
            // 0.5 and is multiplied by 8.
            ring.transform.eulerAngles = new Vector3(0, height * 8, 0);
            // Parenting to the rotator makes every ring spin with it.
            ring.transform.parent = FindObjectOfType<rotator>().transform;
            height -= .5f;




        }

        temp = Instantiate(finish);
        temp.transform.position = new Vector3(0, height , 0);
        temp.transform.eulerAngles = new Vector3(0, 0, 0);
        temp.transform.parent = FindObjectOfType<rotator>().transform;
      
    }
	
	// Update is called once per frame
	void Update () {

        if (Input.GetKeyDown("b"))
        {
            Debug.Break();
        }

        if (Input.GetKeyDown("c"))
        {
            ColourChange();
        }
  
	    if (Input.GetMouseButton(0))
        {

            smash = true;

            {
                 anim.Play("player");
                 // The speed scales with frame time: at 60 fps it is about -5.8 units per second.
                 rb.velocity = new Vector3(0, -70f*Time.deltaTime *5, 0);
            }
        }

        if (Input.GetMouseButtonUp(0))
        {
            smash = false;

        }
	}

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "enemy")
        {

            if (smash == true)
            {

                temp = Instantiate(crushes);
                temp.transform.position = new Vector3(0, collision.transform.position.y, 0);
                temp.transform.eulerAngles = new Vector3(-90, 0, 0);

                // count climbs with each ring smashed before the ball touches a plane, so
                // successive smashes add 1, 2, 3 and so on to the score.
                count++;
                score = score + count;
               Score.text = "SCORE " + score.ToString();
                // The parent is destroyed so the whole ring goes, not just the piece that was hit.
                Destroy(collision.transform.parent.gameObject);

                sound.clip = fail;
                sound.Play();
            }

            else
            {
                anim.Play("player");
                sound.clip = bounce;
                sound.Play();
                rb.velocity = new Vector3(0, 50f*Time.deltaTime *5,0);

            }

            // If the ball has come to rest, check re-launches it after one second.
            if (rb.velocity == new Vector3(0, 0, 0))
            {
                Invoke("check", 1f);
            }
           


        }

        if (collision.gameObject.tag == "plane")
        {
            // Touching a plane resets the smash combo.
            count = 0;
            anim.Play("player");
            sound.clip = bounce;
            sound.Play();

            rb.velocity = new Vector3(0, 50f*Time.deltaTime *5, 0);

            // Smashing into a plane destroys the ball and shows the retry screen.
            if (smash == true)
            {

            
                temp = Instantiate(playerParticles);
                temp.transform.position = new Vector3(0, collision.transform.position.y, -1.5f);
                temp.transform.eulerAngles = new Vector3(-90, 0, 0);



                sound.clip = destroy;
                sound.Play();

                Destroy(this.gameObject);
                retry.SetActive(true);

            }

            if (rb.velocity == new Vector3(0, 0, 0))
            {
                rb.velocity = new Vector3(0, 50f*Time.deltaTime *5, 0);
            }

        }

        // go stays true only until the first finish contact, so a second bounce on the finish
        // piece cannot save or show the screen twice.
        if (collision.gameObject.tag == "Finish" && go == true)
        {
           

            go = false;
            // Clearing chosen makes the next load of this scene continue from saved progress.
            levelSelect.chosen = false;
            anim.Play("player");

            sound.clip = win;
            sound.Play();

            rb.velocity = new Vector3(0, 100f*Time.deltaTime *5, 0);

            temp = Instantiate(winParticle);
            temp.transform.position = new Vector3(0, collision.transform.position.y + 2f, 0);
            temp.transform.eulerAngles = new Vector3(-90, 0, 0);


            // Progress never goes backward: replaying index 2 with 10 saved keeps 10.
            PlayerPrefs.SetInt("level", System.Math.Max(level + 1, PlayerPrefs.GetInt("level")));
            Invoke("restart", .5f);

        }

    }

    void check()
    {
        // Runs one second after a collision and relaunches the ball only if it is still at rest.
        if (rb.velocity == new Vector3(0, 0, 0))
        {
            rb.velocity = new Vector3(0, 50f*Time.deltaTime *5, 0);
        }

    }

    /// <summary>
    /// Runs half a second after the finish, showing the completion panel and requesting an ad.
    /// </summary>
    void restart()
    {
      



            complete.SetActive(true);
        AdManager.instance.ShowAd(string.Empty);
    }

   

    void ColourChange()
    {
        planeMat.color = Random.ColorHSV(0f, 1f, 0.5f, 1f, 1f, 1f);
        baseMat.color = planeMat.color + Color.grey;
    }

    void ModelSelection()
    {

        // Picks one group of four consecutive entries from model as the ring prefabs, for example
        // 1 selects entries 4 to 7.
        int chance = Random.Range(0, 6);

        switch (chance)
        {
            case 0:
                for (int i = 0; i < 4; i++)
                {
                    prefab[i] = model[i];
                }
                break;

            case 1:
                for (int i = 0; i < 4; i++)
                {
                    prefab[i] = model[i + 4];
                }
                break;

            case 2:
                for (int i = 0; i < 4; i++)
                {
                    prefab[i] = model[i + 8];
                }
                break;

            case 3:
                for (int i = 0; i < 4; i++)
                {
                    prefab[i] = model[i + 12];
                }
                break;

            case 4:
                for (int i = 0; i < 4; i++)
                {
                    prefab[i] = model[i + 16];
                }
                break;



        }
    }

}
