// Stand-in for Master Audio (the sound device): it plays nothing and only keeps the names of the sounds playing.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using UnityEngine;

public static class MasterAudio
{
    static readonly List<string> playing = new List<string>();

    // One entry a sound started and not yet stopped; a name repeats when it plays more than once.
    public static readonly ReadOnlyCollection<string> Playing = new ReadOnlyCollection<string>(playing);

    public static void PlaySound(string sType) { playing.Add(sType); }

    public static void PlaySound3DAndForget(string sType, Transform sourceTrans) { playing.Add(sType); }

    public static void StopAllOfSound(string sType) { playing.RemoveAll(n => n == sType); }

    public static void StopEverything() { playing.Clear(); }
}
