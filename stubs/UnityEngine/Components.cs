// Stand-in for the Unity engine's built-in components and assets (Unity can't run here), with the
// members this project's scripts call. Nothing is animated, rendered, heard or navigated.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum AnimatorCullingMode { AlwaysAnimate }

    public class Animator : Component
    {
        public AnimatorCullingMode cullingMode;
        Dictionary<string, int> integers = new Dictionary<string, int>();

        public void SetInteger(string name, int value) { integers[name] = value; }

        public int GetInteger(string name)
        {
            int value;
            integers.TryGetValue(name, out value);
            return value;
        }
    }

    public class AudioClip : Object { }

    public class Texture2D : Object { }

    // Keeps what it was asked to play.
    public class AudioSource : Component
    {
        public List<AudioClip> played = new List<AudioClip>();

        public void PlayOneShot(AudioClip clip) { played.Add(clip); }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
        public Color color = Color.white;
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Component
    {
        public bool enabled = true;
    }
}

namespace UnityEngine.SceneManagement
{
    // The host builds scenes: the loader only reports what it was asked to load.
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Debug.Log("Loading scene " + sceneName); }
    }
}

// Stand-in for the standard assets' third-person character controller: nothing moves here.
public class ThirdPersonCharacter : UnityEngine.MonoBehaviour { }
