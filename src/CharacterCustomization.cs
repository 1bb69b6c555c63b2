/*
 * Holds the largest combat party size the player's character may take.
 */
using UnityEngine;

public class CharacterCustomization : MonoBehaviour
{
    public int maxCombatPartySize;
}
