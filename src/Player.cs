using UnityEngine;

public class Player : MonoBehaviour
{
    public static Player code;
    public CharacterCustomization customization;
    public Interaction curInteraction;

    void Awake()
    {
        // A copy of the player (such as a display model) does not take over from the player.
        if (!code) code = this;
    }

    public void QuitInteraction()
    {
        curInteraction = null;
    }
}
