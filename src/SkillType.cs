using UnityEngine;

public enum SkillType
{
    /// <summary>
    /// Categories that skills are grouped into.
    /// </summary>
    melee, combatart, ranged, polearms, defensiveart, darkart, controlling, restoration
}
