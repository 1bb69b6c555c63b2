/*
 * Three armor levels, none, light and heavy, numbered 0 to 2 in order.
 */
using UnityEngine;

public enum EnemyArmorType
{
    none, light, heavy
}
