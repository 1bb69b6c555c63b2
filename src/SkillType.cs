/*
 * Eight skill categories with default values from melee as 0 to restoration as 7.
 */
using UnityEngine;

public enum SkillType
{
    melee, combatart, ranged, polearms, defensiveart, darkart, controlling, restoration
}
