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

    protected static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Engine.RunFrame(0.02f);
    }
}
