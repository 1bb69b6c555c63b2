/*
 * Clones an object through the engine's Instantiate and returns it typed as a Transform.
 */
using UnityEngine;

public static class Utility
{
    public static Transform Instantiate(Transform original)
    {
        return Object.Instantiate(original);
    }
}
