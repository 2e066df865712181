/*
 * Exposes the project's sorting layers, tags and layers as static read-only lookups, so code can
 * use a property or constant instead of typing the string. Each class has a private constructor
 * and keeps a ReadOnlyCollection in __all. That collection backs both the named properties and
 * All. SRTags also declares each tag as a constant and repeats the same strings in its __all
 * array.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using TypeSafe;

public sealed class SRSortingLayers
{
    private const string _tsInternal = "1.2.1-Unity4";

    /// <summary>
    /// The private constructor stops anyone creating an instance, so only the static members can be
    /// used.
    /// </summary>
    private SRSortingLayers()
    {
    }

    /// <summary>
    /// Default reads position 0 and New_Layer reads position 1, so the array order must match these
    /// properties.
    /// </summary>
    private static IList<SortingLayer> __all = new ReadOnlyCollection<TypeSafe.SortingLayer>(
        new[] { new SortingLayer("Default", 0), new SortingLayer("New Layer", 637762035) }
    );

    public static SortingLayer Default
    {
        get { return __all[0]; }
    }

    public static SortingLayer New_Layer
    {
        get { return __all[1]; }
    }

    /// <summary>
    /// All returns the same read-only wrapper on every call; calling Add or Remove on it through
    /// IList throws NotSupportedException.
    /// </summary>
    public static IList<SortingLayer> All { get { return __all; } }
}

public sealed class SRTags
{
    private const string _tsInternal = "1.2.1-Unity4";
    public const string Untagged = "Untagged";
    public const string Respawn = "Respawn";
    public const string Finish = "Finish";
    public const string EditorOnly = "EditorOnly";
    public const string MainCamera = "MainCamera";
    public const string Player = "Player";
    public const string GameController = "GameController";
    public const string RoadPoint = "RoadPoint";
    public const string Car_Collider = "Car Collider";
    public const string MissionPoint = "MissionPoint";
    public const string FinalPoint = "FinalPoint";
    public const string AnimTag = "AnimTag";
    public const string Fire = "Fire";
    public const string FxTemporaire = "FxTemporaire";
    public const string YiliCamera = "YiliCamera";
    public const string ColliderItem = "ColliderItem";
    public const string RoadItem = "RoadItem";
    public const string Ground = "Ground";
    public const string Parent = "Parent";

    private SRTags()
    {
    }

    /// <summary>
    /// The array repeats each constant's text rather than referring to the constants, so a new tag
    /// must be added in both places to appear in All.
    /// </summary>
    private static IList<string> __all = new ReadOnlyCollection<string>(new[] { "Untagged", "Respawn", "Finish", "EditorOnly", "MainCamera", "Player", "GameController", "RoadPoint", "Car Collider", "MissionPoint", "FinalPoint", "AnimTag", "Fire", "FxTemporaire", "YiliCamera", "ColliderItem", "RoadItem", "Ground", "Parent" });

    public static IList<string> All { get { return __all; } }
}

/// <summary>
/// DontWithWheel and Trigger read fixed indexes into __all, so reorder the array and these properties
/// together; each Layer's index is the engine's layer number.
/// </summary>
public sealed class SRLayers
{
    private const string _tsInternal = "1.2.1-Unity4";

    private SRLayers()
    {
    }

    private static IList<Layer> __all = new ReadOnlyCollection<TypeSafe.Layer>(
        new[] { new Layer("DontWithWheel", 8), new Layer("Trigger", 9) }
    );

    public static Layer DontWithWheel
    {
        get { return __all[0]; }
    }

    public static Layer Trigger
    {
        get { return __all[1]; }
    }

    public static IList<Layer> All { get { return __all; } }
}
