// Stand-in for the Unity engine, which can't be had here: only what src/, example/ and tests/ call.
// Nothing is drawn, simulated or heard: the values are kept to be read.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class Texture : Object { }

public class Sprite : Object {
    /// <summary>
    /// In this stub the texture is a settable field, whereas Unity's Sprite.texture is read-only.
    /// </summary>
    public Texture texture;
}

public class MaterialPropertyBlock {
    internal Dictionary<string, object> values = new();

    public void Clear() => values.Clear();
    public void SetTexture(string name, Texture value) => values[name] = value;
    public void SetFloat(string name, float value) => values[name] = value;
    public Texture GetTexture(string name) => values.GetValueOrDefault(name) as Texture;
    public float GetFloat(string name) => values.GetValueOrDefault(name) as float? ?? 0;
}

public class Renderer : Component {
    public Rendering.ShadowCastingMode shadowCastingMode;
    public bool receiveShadows;
    Dictionary<string, object> block = new();

    public void SetPropertyBlock(MaterialPropertyBlock properties) => block = new(properties.values);
    public void GetPropertyBlock(MaterialPropertyBlock dest) => dest.values = new(block);
}

public class SpriteRenderer : Renderer {
    public Sprite sprite;
}

public class MeshRenderer : Renderer { }

public class Collider : Component {
    public bool enabled = true;
}

public class SphereCollider : Collider {
    public float radius = 0.5f;
}

public struct RaycastHit {
    public Vector3 point, normal;
    public Collider collider;
}

public struct LayerMask {
    int mask;

    public static implicit operator int(LayerMask m) => m.mask;
    public static implicit operator LayerMask(int mask) => new LayerMask { mask = mask };
}

public static class Physics {
    // The nearest, but one the ray starts in.
    public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) {
        hitInfo = default;
        Vector3 d = direction.normalized;
        // Only sphere colliders can be hit in this stub, unlike Unity, where any enabled 3D
        // collider can.
        foreach (SphereCollider s in Scene.all.OfType<SphereCollider>().Where(s => s.enabled && (layerMask & 1 << s.gameObject.layer) != 0)) {
            Vector3 oc = origin - s.transform.position;
            float b = oc.x * d.x + oc.y * d.y + oc.z * d.z;
            float c = oc.x * oc.x + oc.y * oc.y + oc.z * oc.z - s.radius * s.radius;
            float t = -b - MathF.Sqrt(b * b - c);
            if (c < 0 || !(t >= 0 && t <= maxDistance))
                continue;
            maxDistance = t;
            hitInfo.point = origin + d * t;
            hitInfo.normal = (hitInfo.point - s.transform.position).normalized;
            hitInfo.collider = s;
        }
        return hitInfo.collider != null;
    }
}

public class Rigidbody : Component {
    public float mass = 1;
    public Vector3 velocity;

    public void AddForce(Vector3 force, ForceMode mode) => velocity += force / mass;
}

public enum ForceMode { Impulse }

public class Collider2D : Component { }

public class Rigidbody2D : Component {
    public Vector2 velocity;
}

public class AudioClip : Object { }

public class AudioSource : Behaviour {
    public AudioClip clip;
    public bool isPlaying { get; private set; }

    /// <summary>
    /// In this stub isPlaying stays true for good, while Unity's turns false once the clip ends.
    /// </summary>
    public void Play() => isPlaying = true;
}
