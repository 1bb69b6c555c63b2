using UnityEngine;

/// <summary>
/// The army of a world-map location: the enemies its scene's spawners draw from.
/// </summary>
public class ArmyPreset : MonoBehaviour
{
    public Transform[] minibosses;
    public Transform[] bosses;
    public Transform[] superuniques;
    public Squad[] rangedSquadPresets;
    public Squad[] hardSquadPresets;
    public Squad[] normalSquadPresets;
}
