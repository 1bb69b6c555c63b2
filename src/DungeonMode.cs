/*
 * Holds a boss Transform and runs CS every second, starting one second after Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class DungeonMode : MonoBehaviour
{
    public Transform boss;

    private void Start()
    {
        InvokeRepeating("CS", 1f, 1f);
    }

    private void CS()
    {
        
    }
}
