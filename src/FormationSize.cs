/*
 * Three formation sizes by default numbering: small 0, middle 1, large 2.
 */
using UnityEngine;

public enum FormationSize
{
    small, middle, large
}
