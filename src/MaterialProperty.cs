/*
 * Base for property-block components; OnValidate reruns the overridable SetProperties whenever
 * inspector values change, even in edit mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class MaterialProperty : MonoBehaviour {

    protected MaterialPropertyBlock _properties;
    protected Renderer _renderer;

    virtual protected void Awake() {
        _properties = new MaterialPropertyBlock();
    }

    protected void OnValidate() {
        SetProperties();
    }

    virtual public void SetProperties() {

    }
}
