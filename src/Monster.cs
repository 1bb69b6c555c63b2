using UnityEngine;

/// <summary>
/// A unit that fights; killed units are tagged "D".
/// </summary>
public class Monster : MonoBehaviour
{
    public bool isDisplay;
    public int level;
    public float health;
    public float maxHealth;

    public void Revive()
    {
        tag = "Untagged";
        gameObject.SetActive(true);
    }
}
