/*
 * Four enemy classes; by declaration order warrior is 0 and tank is 3.
 */
using UnityEngine;

public enum EnemyClass
{
    warrior, archer, mage, tank
}
