// Stand-in for Unity: Transform. Keeps world position and rotation; moving or turning a transform
// carries its children along (scale is per object and does not affect children).
using System.Collections.Generic;

namespace UnityEngine;

public sealed class Transform : Component
{
    Vector3 worldPosition;
    Quaternion worldRotation = Quaternion.identity;
    Transform parentTransform;
    internal List<Transform> children = new();

    internal Transform() { }

    // Setting it moves every descendant by the same delta.
    public Vector3 position { get => worldPosition; set => Shift(value - worldPosition); }

    // Setting it turns every descendant about this transform's position by the same delta.
    public Quaternion rotation
    {
        get => worldRotation;
        set
        {
            Quaternion delta = value * Quaternion.Inverse(worldRotation);
            worldRotation = value;
            foreach (Transform child in children) child.Turn(delta, worldPosition);
        }
    }

    public Vector3 eulerAngles
    {
        get => worldRotation.eulerAngles;
        set => rotation = Quaternion.Euler(value);
    }

    public Vector3 localScale { get; set; } = Vector3.one;

    // The rotated x axis; setting it turns x onto the value (FromToRotation), a reversed x axis being
    // 180° about y.
    public Vector3 right
    {
        get => worldRotation * Vector3.right;
        set => rotation = Quaternion.FromToRotation(Vector3.right, value);
    }

    public Transform parent { get => parentTransform; set => SetParent(value); }

    public int childCount => children.Count;
    public Transform GetChild(int index) => children[index];

    // Keeps the world position and rotation; a parent inside this hierarchy is refused.
    public void SetParent(Transform newParent)
    {
        for (Transform t = newParent; !(t is null); t = t.parentTransform)
            if (ReferenceEquals(t, this)) return;
        Link(newParent);
    }

    internal void Link(Transform newParent)
    {
        parentTransform?.children.Remove(this);
        parentTransform = newParent;
        newParent?.children.Add(this);
    }

    void Shift(Vector3 delta)
    {
        worldPosition += delta;
        foreach (Transform child in children) child.Shift(delta);
    }

    void Turn(Quaternion delta, Vector3 pivot)
    {
        worldPosition = pivot + delta * (worldPosition - pivot);
        worldRotation = delta * worldRotation;
        foreach (Transform child in children) child.Turn(delta, pivot);
    }

    internal override Component CloneFor()
    {
        var copy = (Transform)base.CloneFor();
        copy.parentTransform = null;
        copy.children = new List<Transform>();
        return copy;
    }
}
