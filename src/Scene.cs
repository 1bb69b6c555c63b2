using UnityEngine;

/// <summary>
/// The state of the location scene being played.
/// </summary>
public class Scene : MonoBehaviour
{
    public static Scene code;
    public int enemiesLeft;
    public Transform boss;

    void Awake()
    {
        code = this;
    }
}
