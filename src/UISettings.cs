using UnityEngine;

public class UISettings : MonoBehaviour
{
    // Set while a key or a gamepad binding is being changed.
    public bool IsChangingKey;
    public bool IsChangingJoy;
    public GameObject[] panels;

    public void SelectPanel(int index)
    {
        for (int i = 0; i < panels.Length; i++) panels[i].SetActive(i == index);
    }
}
