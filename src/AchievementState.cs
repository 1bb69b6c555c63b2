/*
 * Two progress states, DOING and FINISH, valued 0 and 1 by declaration order.
 */
using UnityEngine;

public enum AchievementState
{
    DOING, FINISH
}
