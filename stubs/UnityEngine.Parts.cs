// Stand-in for Unity's UI, scene and event parts.
namespace UnityEngine.UI
{
    public class Text : Component {

        public string text;
    }

    public class Button : Component {

        public bool interactable = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public record struct Scene(int buildIndex);

    public static class SceneManager {

        static Scene active;

        public static Scene GetActiveScene()
        {
            return active;
        }

        /// <summary>
        /// Switches at once, unlike Unity, where LoadScene completes in the next frame.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            foreach (var g in GameObject.scene.ToArray())
                Object.Destroy(g);
            active = new Scene(sceneBuildIndex);
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem {

        public static EventSystem current = new();

        public GameObject currentSelectedGameObject;
    }
}
