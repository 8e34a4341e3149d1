using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;
using Xunit;

// The scene is one for the whole run, as the engine's is.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Marks a prefab; woken counts it and its copies.
public class Mark : MonoBehaviour {
    /// <summary>
    /// The counter is never reset, so tests compare it with a value they read beforehand.
    /// </summary>
    public static int woken;
    void Awake() => woken++;
}

public class GameTests
{
    internal static T Add<T>(string name = "test") where T : Component, new() => new GameObject(name).AddComponent<T>();

    // Takes every live T out of the scene, in the order it got them: a prefab before its copies.
    internal static List<T> TakeAll<T>() where T : Component {
        var found = new List<T>();
        // FindObjectOfType returns the earliest live T, and destroying its object takes all that
        // object's components out of the scene. Each pass therefore finds the next T, and the loop
        // stops at null. A second T on the same object is destroyed without being returned.
        for (T t; (t = Object.FindObjectOfType<T>()) != null; found.Add(t))
            Object.Destroy(t.gameObject);
        return found;
    }

    /// <summary>
    /// The renderer hands back a copy of its stored values, so the block reflects the state at this
    /// call only.
    /// </summary>
    static MaterialPropertyBlock BlockOf(Renderer renderer) {
        var block = new MaterialPropertyBlock();
        renderer.GetPropertyBlock(block);
        return block;
    }

    [Fact]
    public void EndGameShowsTheMessage() {
        EndGameUI ui = Add<EndGameUI>();
        ui.endMessage = Add<Text>();
        ui.EndGame("You won");
        Assert.Equal("You won", ui.endMessage.text);
    }

    [Fact]
    public void HealthBarScalesTheWidthReadAtStart() {
        RectTransform fill = Add<RectTransform>();
        fill.sizeDelta = new Vector2(200, 20);
        HealthBar bar = Add<HealthBar>();
        bar.healthFill = fill;
        // One frame runs HealthBar's Start before UpdateHealth. The assert then expects health 50
        // to halve the 200 width, giving 100, and to leave the height of 20.
        Scene.PlayFrame(0.1f);
        bar.UpdateHealth(50);
        Assert.Equal(new Vector2(100, 20), fill.sizeDelta);
    }

    [Fact]
    public void InventoryKeepsOnePanelAndAddsWeaponCopies() {
        InventoryPanel panel = Add<InventoryPanel>();
        // This uses the implicit bool, so it passes only if the second panel's object was
        // destroyed during its own Awake.
        Assert.False(Add<InventoryPanel>());
        Assert.Same(panel, InventoryPanel.instance);
        InventoryItem prefab = Add<InventoryItem>();
        prefab.nameText = prefab.gameObject.AddComponent<Text>();
        prefab.hotkeyText = prefab.gameObject.AddComponent<Text>();
        prefab.itemImage = prefab.gameObject.AddComponent<Image>();
        panel.weaponInvItemPrefab = prefab.gameObject;
        panel.weaponPanel = new GameObject("weapons");
        var icon = new Sprite();
        panel.AddWeapon("Rifle", icon);
        panel.AddWeapon("Beam", null);
        // The three items are the prefab plus one copy per AddWeapon call, in that order: index 1
        // is Rifle with hotkey "0", and index 2 is Beam with hotkey "1".
        List<InventoryItem> items = TakeAll<InventoryItem>();
        Assert.Equal(3, items.Count);
        Assert.Same(panel.weaponPanel.transform, items[1].transform.parent);
        Assert.Equal("Rifle", items[1].nameText.text);
        Assert.Same(icon, items[1].itemImage.sprite);
        Assert.Equal("0", items[1].hotkeyText.text);
        Assert.Equal("1", items[2].hotkeyText.text);
    }

    [Fact]
    public void NotificationGoesFirstAndLeavesAfterFiveSeconds() {
        NotificationPanel panel = Add<NotificationPanel>();
        // An existing child under the panel makes the index 0 check below show that the new
        // notification was put in front of it.
        new GameObject("older").transform.SetParent(panel.transform);
        NotificationItem prefab = Add<NotificationItem>();
        prefab.notificationText = prefab.gameObject.AddComponent<Text>();
        panel.notificationItemPrefab = prefab.gameObject;
        panel.AddNotification("Low ammo");
        // With the prefab gone, the lookup below finds the copy.
        Object.Destroy(prefab.gameObject);
        NotificationItem item = Object.FindObjectOfType<NotificationItem>();
        Assert.Equal("Low ammo", item.notificationText.text);
        Assert.Equal(0, item.transform.GetSiblingIndex());
        // After 4.9 s the item must still be live; the next 0.2 s brings scene time to 5.1 s, past
        // five seconds.
        Scene.PlayFrame(4.9f);
        Assert.True(item);
        Scene.PlayFrame(0.2f);
        Assert.False(item);
    }

    [Fact]
    public void LitSpriteSetsShadowsAndBlockAndFlips() {
        SpriteRenderer renderer = Add<SpriteRenderer>();
        renderer.sprite = new Sprite { texture = new Texture() };
        LitSpriteRenderer lit = renderer.gameObject.AddComponent<LitSpriteRenderer>();
        Assert.Equal(ShadowCastingMode.On, renderer.shadowCastingMode);
        Assert.True(renderer.receiveShadows);
        MaterialPropertyBlock block = BlockOf(renderer);
        Assert.Same(renderer.sprite.texture, block.GetTexture("_MainTex"));
        // The flag starts at 1, and each flip changes its sign.
        Assert.Equal(1, block.GetFloat("_Flipped"));
        lit.flip();
        Assert.Equal(-1, BlockOf(renderer).GetFloat("_Flipped"));
        lit.flip();
        Assert.Equal(1, BlockOf(renderer).GetFloat("_Flipped"));
    }

    [Fact]
    public void TileMapPutsItsTextureOnTheMesh() {
        MeshRenderer mesh = Add<MeshRenderer>();
        TileMap map = mesh.gameObject.AddComponent<TileMap>();
        map.mapTexture = new Texture();
        // One frame runs TileMap's Start and Update before the block is read.
        Scene.PlayFrame(0.1f);
        Assert.Same(map.mapTexture, BlockOf(mesh).GetTexture("_MainTex"));
    }

    [Theory]
    [InlineData("Enemy", true, true)]
    [InlineData("Wall", true, true)]
    [InlineData("Wall", true, false)]
    [InlineData("Player", false, true)]
    public void ProjectileImpact(string tag, bool destroyed, bool splash) {
        // Removing leftover Marks from earlier tests keeps the counts below exact.
        TakeAll<Mark>();
        Projectile projectile = Add<Projectile>();
        projectile.transform.position = new Vector3(1, 2, 0);
        projectile.splashPrefab = splash ? Add<Mark>().gameObject : null;
        projectile.gameObject.SendMessage("OnTriggerEnter2D", new GameObject("other") { tag = tag }.AddComponent<Collider2D>());
        Assert.Equal(destroyed, !projectile);
        List<Mark> splashes = TakeAll<Mark>();
        // With a splash prefab, a destroyed projectile should leave the prefab plus one copy (2),
        // and a surviving one only the prefab (1); without a prefab the count is 0.
        Assert.Equal(splash ? (destroyed ? 2 : 1) : 0, splashes.Count);
        if (destroyed && splash)
            Assert.Equal(new Vector3(1, 2, 0), splashes[1].transform.position);
    }

    [Fact]
    public void SpawnerSpawnsOneEachIntervalUntilNumToSpawn() {
        TakeAll<Mark>();
        Mark prefab = Add<Mark>();
        prefab.transform.position = new Vector3(0, 3, 0);
        Spawner spawner = Add<Spawner>();
        spawner.spawnPrefabs = new[] { prefab.gameObject };
        spawner.numToSpawn = 3;
        spawner.timeBetweenSpawns = 1;
        spawner.distRadius = 5;
        // Instantiate runs each copy's Awake, so woken minus this baseline is the number of
        // copies. With frames of 0.01 s and then 1 s, the counts run 1, 2, 3, 3, 3.
        int prefabs = Mark.woken, frames = 0;
        foreach (float dt in new[] { 0.01f, 1, 1, 1, 1 }) {
            Scene.PlayFrame(dt);
            Assert.Equal(System.Math.Min(3, ++frames), Mark.woken - prefabs);
        }
        // Range 1..3 skips the prefab, which comes first.
        foreach (Mark copy in TakeAll<Mark>().GetRange(1, 3)) {
            Vector3 p = copy.transform.position;
            Assert.Equal(3, p.y);
            // The position must lie within the x-z radius of 5 (squared, 25), with a little slack
            // for float error.
            Assert.True(p.x * p.x + p.z * p.z <= 25.001f);
        }
    }
}
