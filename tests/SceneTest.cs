using System.Linq;
using UnityEngine;
using Xunit;

// The engine is one per process, as in the game.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts in an empty scene.
public abstract class SceneTest
{
    protected SceneTest()
    {
        Engine.Reset();
    }

    protected static T Make<T>(string name) where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    // The components T of a holder's children, such as a screen's icons.
    protected static T[] Children<T>(Transform holder)
    {
        return Enumerable.Range(0, holder.childCount).Select(i => holder.GetChild(i).GetComponent<T>()).ToArray();
    }

    protected static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Engine.RunFrame(0.02f);
    }
}
