/*
 * Unity component that only stores a chest's category, purchased flag, icon, cost, description and
 * rewards.
 */
using UnityEngine;

public class TreasureChest : MonoBehaviour
{
    public TreasureChestCategory category;
    public bool purchased;
    public Texture2D icon;
    public int cost;
    public string description;
    public CommonArray rewards;


}
