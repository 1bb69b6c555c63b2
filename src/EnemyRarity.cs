/*
 * Four rarity tiers, numbered from common as 0 to boss as 3.
 */
using UnityEngine;

public enum EnemyRarity
{
    common, unique, superunique, boss
}
