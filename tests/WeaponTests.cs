using System.Collections.Generic;
using Brabedor.GameUtils;
using UnityEngine;
using Xunit;
using static GameTests;

public class WeaponTests
{
    readonly Outlord holder, bot;
    readonly GameManager camera;
    readonly GameObject rack = new GameObject("rack");
    readonly Weapon weapon;

    public WeaponTests() {
        TakeAll<Outlord>();
        // GMS.Awake destroys any GMS that FindObjectOfType does not return, so old ones must go
        // before the new GMS below is added.
        TakeAll<GMS>();
        TakeAll<Mark>();
        holder = Add<Outlord>("Ann");
        camera = Add<GameManager>("camera");
        camera.transform.position = new Vector3(0, 0, -10);
        Add<GMS>().manager = camera;
        bot = Add<Outlord>("bot");
        bot.tag = "OutlordBot";
        bot.gameObject.layer = 8;
        bot.transform.position = new Vector3(0, 0, 10);
        bot.gameObject.AddComponent<Rigidbody>();
        bot.gameObject.AddComponent<SphereCollider>().radius = 1;
        weapon = Add<AudioSource>("rifle").gameObject.AddComponent<Weapon>();
        // The rack parent is set so the drop test can see the rifle return to it.
        weapon.transform.SetParent(rack.transform);
        weapon.transform.position = new Vector3(5, 5, 5);
        weapon.triggerCollider = weapon.gameObject.AddComponent<SphereCollider>();
        weapon.hitEffectPrefab = Add<Mark>("spark").gameObject;
        weapon.pickupFX = new AudioClip();
        weapon.shootFX = new AudioClip();
        weapon.baseDamage = 20;
        weapon.fireRate = 2;
        weapon.ammoClip = 2;
        weapon.layerMask = 1 << 8;
    }

    void PickUp(WeaponType type, bool local = true) {
        weapon.weaponType = type;
        holder.isLocal = local;
        // A one-second frame runs Start and Update and moves scene time on before the pickup.
        Scene.PlayFrame(1);
        weapon.OnPickup(holder, holder.gameObject);
    }

    [Fact]
    public void PickupHoldsTheWeaponAndDropGivesItBack() {
        PickUp(WeaponType.Hitscan);
        Assert.Same(holder.transform, weapon.transform.parent);
        Assert.Equal(Vector3.zero, weapon.transform.position);
        Assert.False(weapon.triggerCollider.enabled);
        AudioSource audio = weapon.GetComponent<AudioSource>();
        Assert.Same(weapon.pickupFX, audio.clip);
        Assert.True(audio.isPlaying);
        weapon.be_dropped(holder);
        Assert.Same(rack.transform, weapon.transform.parent);
        Assert.True(weapon.triggerCollider.enabled);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void HitscanShotHitsPushesAndShakesALocalCamera(bool local) {
        PickUp(WeaponType.Hitscan, local);
        weapon.OnFire(new Vector2(0, 10));
        // One hit of baseDamage 20 takes 100 down to 80.
        Assert.Equal(80, bot.health);
        // With mass 1, the stub's AddForce turns the push straight into a z velocity of 4.
        Assert.Equal(4, bot.GetComponent<Rigidbody>().velocity.z, 3);
        Assert.Same(weapon.shootFX, weapon.GetComponent<AudioSource>().clip);
        List<Mark> effects = TakeAll<Mark>();
        Assert.Equal(2, effects.Count);
        // Index 1 is the effect's copy, placed where the ray first meets the radius-1 sphere
        // centred at z 10, which is z 9.
        Assert.Equal(9, effects[1].transform.position.z, 3);
        Scene.PlayFrame(0.1f);
        Vector3 offset = camera.transform.position - new Vector3(0, 0, -10);
        // The offset is squared; 0.16 is 0.4 squared, and only a non-local holder may leave the
        // camera exactly at rest.
        Assert.InRange(offset.x * offset.x + offset.y * offset.y + offset.z * offset.z, local ? 1e-12f : 0, 0.16f);
        Scene.PlayFrame(0.5f);
        // Half a second later the shake has run out and the camera is back at its rest position.
        Assert.Equal(new Vector3(0, 0, -10), camera.transform.position);
    }

    [Theory]
    [InlineData(WeaponType.Hitscan, 8, 10f, 2f, 80f)]
    [InlineData(WeaponType.Hitscan, 9, 10f, 2f, 100f)]
    [InlineData(WeaponType.Hitscan, 8, 102f, 2f, 100f)]
    [InlineData(WeaponType.Hitscan, 8, 10f, 0f, 60f)]
    [InlineData(WeaponType.Beam, 8, 10f, 2f, 60f)]
    public void ShotsNeedLayerMaskRangeFireRateAndAmmoButBeamsNoRate(WeaponType type, int layer, float distance, float fireRate, float health) {
        bot.gameObject.layer = layer;
        bot.transform.position = new Vector3(0, 0, distance);
        weapon.fireRate = fireRate;
        PickUp(type);
        weapon.OnFire(new Vector2(0, distance));
        weapon.OnFire(new Vector2(0, distance));
        weapon.OnFire(new Vector2(0, distance));
        Assert.Equal(health, bot.health);
        // Marks are the prefab plus one per hit. Health 80 gives 1 + 1 = 2, and 60 gives 1 + 2 =
        // 3. Layer 9 falls outside the mask and 102 is out of range, so both leave 1.
        Assert.Equal(1 + (100 - health) / 20, TakeAll<Mark>().Count);
    }

    [Fact]
    public void ProjectileShotLeavesOneBulletMovingToTheTarget() {
        Rigidbody2D prefab = Add<Rigidbody2D>("bullet");
        prefab.transform.position = new Vector3(7, 7, 7);
        weapon.bulletPrefab = prefab.gameObject;
        PickUp(WeaponType.Projectile);
        weapon.OnFire(new Vector2(3, 4));
        weapon.OnFire(new Vector2(3, 4));
        List<Rigidbody2D> bullets = TakeAll<Rigidbody2D>();
        Assert.Equal(2, bullets.Count);
        // Index 1 is the fired copy, placed at the holder's origin. Its velocity (6,8) is the unit
        // direction to (3,4), which is (0.6,0.8), scaled by 10.
        Assert.Equal(Vector3.zero, bullets[1].transform.position);
        Assert.Equal(6, bullets[1].velocity.x, 3);
        Assert.Equal(8, bullets[1].velocity.y, 3);
    }
}
