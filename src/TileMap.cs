/*
 * Sends mapTexture to a mesh renderer as _MainTex through a property block, on Start and on each
 * inspector change.
 */
using UnityEngine;

public class TileMap : MaterialProperty {

    public Texture mapTexture;

    void Start () {
        SetProperties();
	}

    public override void SetProperties() {
        // Built here as well, so that calls made before Awake still work.
        if (_properties == null) {
            _properties = new MaterialPropertyBlock();
        }
        if (_renderer == null) {
            _renderer = GetComponent<MeshRenderer>();
        }

        _properties.Clear();
        _properties.SetTexture("_MainTex", mapTexture);

        _renderer.SetPropertyBlock(_properties); 
    }
}
