/*
 * Feeds a sprite's texture, normal map, colour ramp and facing into its material through a
 * property block, and turns on shadow casting and receiving when asked. Awake builds the block and
 * applies it; flip toggles the facing and applies it again.
 */
using UnityEngine;

public class LitSpriteRenderer : MonoBehaviour {
    public bool receiveShadows = true;
    public bool castShadows = true;
    public Texture normalMap;
    public Texture colourRamp;
    private SpriteRenderer spriteRenderer;
    private MaterialPropertyBlock materialPropertyBlock;
    public bool flipped = false;

    void Awake() {
        this.spriteRenderer = GetComponent<SpriteRenderer>();
        this.materialPropertyBlock = new MaterialPropertyBlock();

        if (castShadows)
            GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
        if (receiveShadows)
           GetComponent<Renderer>().receiveShadows = true;
        set_properties();
    }

    // Use this for initialization
    void Start () {
		
	}

    /// <summary>
    /// Must run after Awake, because it uses the block created there.
    /// </summary>
    public void flip() {
        flipped = !flipped;
        set_properties();
    }


    public void set_properties() {
        // Clearing first drops any earlier values, so only the four set below reach the renderer.
        materialPropertyBlock.Clear();
        materialPropertyBlock.SetTexture("_MainTex", this.spriteRenderer.sprite.texture);
        materialPropertyBlock.SetTexture("_NormalsTex", normalMap);
        materialPropertyBlock.SetTexture("_CelRamp", colourRamp);
        materialPropertyBlock.SetFloat("_Flipped", flipped ? -1f : 1f);
        spriteRenderer.SetPropertyBlock(this.materialPropertyBlock);
    }
}
