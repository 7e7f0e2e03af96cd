// The example host: plays the engine's part.
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host {

    /// <summary>
    /// These references outlive scene changes, so the code tests each one with the implicit bool
    /// conversion, which turns false once its object is destroyed; after a scene change only the
    /// current scene's objects count as present.
    /// </summary>
    static levelSelect select;
    static player ball;
    static Transform tower, cam;

    /// <summary>
    /// The first use of Host sets simulated time to 60 frames per second and builds the
    /// level-select scene.
    /// </summary>
    static Host()
    {
        Time.deltaTime = 1f / 60;
        Run("scene 1");
    }

    public static void Main()
    {
        while (System.Console.ReadLine() is string line)
            System.Console.WriteLine(Run(line));
    }

    public static string Run(string command)
    {
        var words = command.Split(' ');
        // A command whose last word is not a number leaves n at 0, so "frames" alone runs no
        // frame, and "click" alone fails its guard and falls to the help text.
        int.TryParse(words.Last(), out int n);
        // Input is rewritten on every command, so a button is held or released only for the one
        // frame that "hold" or "release" runs; any later command, "frames" included, runs with no
        // button down.
        Input.held = command == "hold";
        Input.released = command == "release";
        Input.key = words[0] == "key" ? words.Last() : null;
        switch (words[0])
        {
            case "scene":
                SceneManager.LoadScene(n);
                break;
            // Buttons are numbered from 1, so "click 5" selects allLevels[4]; the selection is set
            // even for a closed button, but only an open one goes through buttonClick.
            case "click" when select && n is > 0 and <= 200:
                EventSystem.current.currentSelectedGameObject = select.allLevels[n - 1].gameObject;
                if (select.allLevels[n - 1].interactable)
                    select.buttonClick();
                break;
            case "back" when select:
                select.back();
                break;
            case "hold" or "release" or "key" or "frames":
                for (int i = 0; i < (words[0] == "frames" ? n : 1); i++)
                    Frame();
                break;
            case "hit" when ball:
                // Searches each ring of the tower and that ring's direct children for the tag and
                // takes the highest match; the ball is moved to that height before the collision,
                // and with no match the command only reports.
                var piece = tower.children.SelectMany(r => r.children.Prepend(r)).Where(t => t.gameObject.tag == words.Last()).MaxBy(t => t.position.y);
                if (piece == null)
                    break;
                ball.transform.position = ball.transform.position with { y = piece.position.y };
                ball.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = piece.gameObject });
                break;
            default:
                return "commands: scene N, click N, back, hold, release, key K, frames N, hit enemy|plane|Finish";
        }
        // A command that empties the scene, such as "scene N" or a click that loads a level, gets
        // its scene built here; a scene number with no layout in Build stays empty, is rebuilt as
        // nothing on every command and reports just "scene N".
        if (GameObject.scene.Count == 0)
            Build();
        return Show();
    }

    static void Frame()
    {
        Time.time += Time.deltaTime;
        // The loop runs over a snapshot because Update may create or destroy objects; objects
        // destroyed or deactivated earlier in the same frame are skipped, and due Invokes run only
        // after every Update.
        foreach (var g in GameObject.scene.ToArray())
            if (g && g.activeSelf)
                g.SendMessage("Update");
        MonoBehaviour.RunInvokes();
    }

    static void Build()
    {
        var index = SceneManager.GetActiveScene().buildIndex;
        if (index == 1)
        {
            select = new GameObject().AddComponent<levelSelect>();
            select.allLevels = new Button[200];
            for (int i = 0; i < 200; i++)
            {
                var button = select.allLevels[i] = new GameObject().AddComponent<Button>();
                button.transform.parent = select.transform;
                new GameObject().AddComponent<Text>().transform.parent = button.transform;
            }
        }
        if (index == 2)
        {
            tower = new GameObject().AddComponent<rotator>().transform;
            ball = new GameObject().AddComponent<player>();
            ball.transform.position = new Vector3(0, 1, -1.5f);
            ball.gameObject.AddComponent<Rigidbody>();
            ball.gameObject.AddComponent<AudioSource>();
            new GameObject().AddComponent<Animator>().transform.parent = ball.transform;
            ball.model = new GameObject[20];
            for (int m = 0; m < 20; m++)
            {
                ball.model[m] = new GameObject();
                // Each of the 20 ring models gets four pieces: the first m mod 4 are tagged plane
                // and the rest enemy, so model 6 has two of each.
                for (int p = 0; p < 4; p++)
                    new GameObject { tag = p < m % 4 ? "plane" : "enemy" }.transform.parent = ball.model[m].transform;
            }
            ball.prefab = ball.model[..4];
            ball.finish = new GameObject { tag = "Finish" };
            ball.crushes = ball.winParticle = ball.playerParticles = new GameObject();
            ball.retry = new GameObject();
            ball.retry.SetActive(false);
            ball.complete = new GameObject();
            ball.complete.SetActive(false);
            ball.l = new GameObject().AddComponent<Text>();
            ball.Score = new GameObject().AddComponent<Text>();
            ball.Score.text = "SCORE 0";
            ball.planeMat = new Material();
            ball.baseMat = new Material();
            foreach (var clip in new[] { "fail", "win", "bounce", "destroy" })
                typeof(player).GetField(clip).SetValue(ball, new AudioClip { name = clip });
            cam = new GameObject().transform;
            cam.gameObject.AddComponent<camFollow>().win = new GameObject().transform;
            cam.position = cam.GetComponent<camFollow>().win.position = new Vector3(0, 1, -10);
        }
        // Start goes to every object that exists now, including the inactive retry and complete
        // objects, but not to objects that a Start creates.
        foreach (var g in GameObject.scene.ToArray())
            g.SendMessage("Start");
    }

    static string Show()
    {
        if (select)
            return $"buttons {select.allLevels[0].GetComponentInChildren<Text>().text} .. {select.allLevels[199].GetComponentInChildren<Text>().text}, open: "
                + string.Join(" ", select.allLevels.Where(b => b.interactable).Select(b => b.name));
        if (!tower)
            return "scene " + SceneManager.GetActiveScene().buildIndex;
        var colour = ball.planeMat.color;
        return $"{ball.l.text}, {ball.Score.text}, rings {tower.childCount}, "
            + (ball ? $"velocity {ball.GetComponent<Rigidbody>().velocity.y:0.00}" : "ball broken")
            + $", sound {ball.GetComponent<AudioSource>().played?.name ?? "none"}, retry {(ball.retry.activeSelf ? "on" : "off")}"
            + $", complete {(ball.complete.activeSelf ? "on" : "off")}, ads {AdManager.instance.requests}, saved level {PlayerPrefs.GetInt("level")}"
            + $", tower {tower.eulerAngles.y:0.00}, camera {cam.position.y:0.00}, colour {colour.r:0.00} {colour.g:0.00} {colour.b:0.00}"
            + (Debug.paused ? ", paused" : "");
    }
}
