using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Tests share static state, so the assembly attribute runs them one at a time.
/// </summary>
public abstract class World
{
    // The example's scene in an empty world: no objects, time zero, no stored settings or bridge calls,
    // and neither listeners nor race state left behind by another test.
    protected static Scene NewScene(GameplayPlayersCategory category = GameplayPlayersCategory.Bikers, GameplayShots shots = GameplayShots.Yes)
    {
        Host.Reset();
        AlleTro.Bridge.Calls.Clear();
        // Nulls every non-public static field of these types; public static fields keep their
        // values from earlier tests.
        foreach (System.Type type in new[] { typeof(EventManager), typeof(GameplayData), typeof(Database) })
            foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.NonPublic))
                field.SetValue(null, null);
        return new Scene(category, shots);
    }
}
