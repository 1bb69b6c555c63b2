using UnityEngine;
using UnityEngine.SceneManagement;

public class UILoading : MonoBehaviour
{
    // Shows the loading screen while the location's scene loads.
    public void OpenLoading(Transform location)
    {
        gameObject.SetActive(true);
        SceneManager.LoadScene(location.name);
    }
}
