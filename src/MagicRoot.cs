/*
 * Unity component that only stores one Transform reference, with no behaviour of its own.
 */
using UnityEngine;

public class MagicRoot : MonoBehaviour
{
    /// <summary>
    /// Being public, Unity serializes this and shows it in the Inspector.
    /// </summary>
    public Transform caster;
}
