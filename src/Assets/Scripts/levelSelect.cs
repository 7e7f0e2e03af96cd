/*
 * Names and labels the level buttons 1 to 200 and unlocks those up to the saved progress. The
 * clicked button's name reaches the next scene through static fields that the ball script reads.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class levelSelect : MonoBehaviour {

    public Button[] allLevels;
    public static bool chosen ;
    public static string level;

    void Start()
    {
        
        print(PlayerPrefs.GetInt("level"));


        for (int i = 0; i < 200; i++)
        {
            transform.GetChild(i).name = (i + 1).ToString();
            transform.GetChild(i).GetChild(0).GetComponent<Text>().text = (i + 1).ToString();
        }

        for (int i = 0; i < allLevels.Length; i++)
        {
            // Button i unlocks when the saved index is at least i, so with 2 saved, buttons 0 to 2
            // are open.
            if (PlayerPrefs.GetInt("level") >= i)
            {
                allLevels[i].interactable = true;
            }

            else
            {
                allLevels[i].interactable = false;
            }
        }
    }

  public void  back  () {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex - 1);
	}

    public  void buttonClick ()
    {
        chosen = true;
        // The selected button's name, such as "7", becomes the level string; the ball script
        // subtracts one to get index 6.
        level = EventSystem.current.currentSelectedGameObject.transform.name;
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }
}
