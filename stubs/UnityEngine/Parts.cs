// Stand-in for Unity: renderers, text, assets (Sprite, AudioClip, Texture2D), Animator, AudioSource
// and Camera. Nothing is drawn or heard; what scripts set is kept so it can be read back.
using System.Collections.Generic;

namespace UnityEngine;

public class Renderer : Component
{
    public bool enabled { get; set; } = true;
}

public class SpriteRenderer : Renderer
{
    public Sprite sprite { get; set; }
}

public class MeshRenderer : Renderer { }

public class TextMesh : Component
{
    public string text { get; set; } = "";
}

// Placeholder asset that carries only its name.
public class Sprite : Object { }

// Placeholder asset that carries only its name.
public class AudioClip : Object { }

// Pixels start transparent; coordinates outside the texture wrap around (Unity's default repeat mode).
public class Texture2D : Object
{
    readonly Color[] pixels;

    public Texture2D(int width, int height)
    {
        this.width = width;
        this.height = height;
        pixels = new Color[width * height];
    }

    public int width { get; }
    public int height { get; }

    public Color GetPixel(int x, int y) => pixels[Index(x, y)];
    public void SetPixel(int x, int y, Color color) => pixels[Index(x, y)] = color;
    // Nothing is drawn, so there is nothing to upload.
    public void Apply() { }

    int Index(int x, int y) => Wrap(y, height) * width + Wrap(x, width);
    static int Wrap(int v, int n) => (v % n + n) % n;
}

// Records what is set: bools by name, and every SetTrigger call in order (nothing consumes them).
public class Animator : Behaviour
{
    Dictionary<string, bool> bools = new();

    List<string> triggers = new();

    public void SetBool(string name, bool value) => bools[name] = value;
    public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
    public void SetTrigger(string name) => triggers.Add(name);
    public bool IsTriggerSet(string name) => triggers.Contains(name);

    internal override Component CloneFor()
    {
        var copy = (Animator)base.CloneFor();
        copy.bools = new(bools);
        copy.triggers = new(triggers);
        return copy;
    }
}

// Silent; played lists what Play (its clip) and PlayOneShot were given.
public class AudioSource : Behaviour
{
    public List<AudioClip> played = new();

    public AudioClip clip { get; set; }
    public bool mute { get; set; }
    public void Play() => played.Add(clip);

    public void PlayOneShot(AudioClip clip) => played.Add(clip);
    public void PlayOneShot(AudioClip clip, float volumeScale) => played.Add(clip);

    // A copy has played nothing yet.
    internal override Component CloneFor()
    {
        var copy = (AudioSource)base.CloneFor();
        copy.played = new List<AudioClip>();
        return copy;
    }
}

public class Camera : Behaviour
{
    public float aspect { get; set; } = 16f / 9f;

    // Screen and world coincide in x and y; z is the camera's z plus p.z.
    public Vector3 ScreenToWorldPoint(Vector3 p) => new(p.x, p.y, transform.position.z + p.z);
}
