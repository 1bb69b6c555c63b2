/*
 * Holds the loading and settings screens, reached through the static code set in Awake.
 */
using UnityEngine;

public class Mainframe : MonoBehaviour
{
    public static Mainframe code;
    public UILoading uILoading;
    public UISettings uISettings;

    void Awake()
    {
        code = this;
    }
}
