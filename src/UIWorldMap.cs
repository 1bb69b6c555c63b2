using UnityEngine;

public class UIWorldMap : MonoBehaviour
{
    // The location under focus; it carries the ArmyPreset of its scene.
    public Transform focusedLocation;

    public void Open()
    {
        gameObject.SetActive(true);
    }
}
