// Stands in for Unity: a UI text that holds its text, and the scene loader that hands the scene to the host.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.scene = sceneName;
    }
}
