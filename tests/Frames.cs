using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is static state: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the engine stand-in as the host would.</summary>
public abstract class Frames
{
    protected const float Dt = 1 / 60f;

    /// <summary>Loads a level (an empty one when no builder has that name), so the test starts
    /// from a clean scene.</summary>
    protected static void Load(string level = "empty")
    {
        Application.LoadLevel(level);
        Engine.Step(Dt);
    }

    protected static void Run(int frames = 1)
    {
        for (int i = 0; i < frames; i++) Engine.Step(Dt);
    }

    protected static GameObject Make(string name, float z = 0, string tag = "Untagged")
    {
        var obj = new GameObject(name) { tag = tag };
        obj.transform.position = new Vector3(0, 0, z);
        return obj;
    }

    /// <summary>The first object of that name in the scene, active or not.</summary>
    protected static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name);

    protected static int Count(string name) => Engine.objects.Count(o => o.name == name);

    /// <summary>Hands the target a contact with a new collider of that tag, as physics would.</summary>
    protected static Collider Touch(GameObject target, string tag, string message = "OnCollisionEnter")
    {
        var other = Make(tag, 0, tag).AddComponent<BoxCollider>();
        target.SendMessage(message, message == "OnCollisionEnter" ? new Collision(other) : other);
        return other;
    }
}
