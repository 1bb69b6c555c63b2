using UnityEngine;

/// <summary>
/// Lets the player interact with this object.
/// </summary>
public class Interaction : MonoBehaviour
{
    public void RemoveInteraction()
    {
        Destroy(this);
    }
}
