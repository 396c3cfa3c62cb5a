// Stands in for Unity: animation, sound, particles, meshes and curves keep what they are given; nothing is drawn or heard.
using System.Collections.Generic;

namespace UnityEngine;

public class Animator : Component
{
    public Dictionary<string, float> values = new Dictionary<string, float>();

    public void SetFloat(string name, float value) => values[name] = value;
    public void SetBool(string name, bool value) => values[name] = value ? 1 : 0;
}

public class AudioClip : Object
{
}

public class AudioSource : Component
{
    public List<AudioClip> played = new List<AudioClip>();

    /// <summary>
    /// volumeScale is ignored and the clip only recorded, unlike Unity, which plays it.
    /// </summary>
    public void PlayOneShot(AudioClip clip, float volumeScale = 1) => played.Add(clip);
}

public class ParticleSystem : Component
{
    public int plays;

    public void Play() => plays++;
}

public class Mesh : Object
{
}

public class MeshFilter : Component
{
    public Mesh mesh;
}

public class AnimationCurve(float timeStart, float valueStart, float timeEnd, float valueEnd)
{
    public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd) => new AnimationCurve(timeStart, valueStart, timeEnd, valueEnd);

    public float Evaluate(float time) => valueStart + (valueEnd - valueStart) * System.Math.Clamp((time - timeStart) / (timeEnd - timeStart), 0, 1);
}
