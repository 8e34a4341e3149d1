/*
 * A weapon that attaches to a holder on pickup and spends clip ammo on hitscan, beam or projectile
 * shots. Hitscan and beam rays run on the X-Z plane and hurt and push objects tagged OutlordBot or
 * Player, while projectiles are launched as 2D rigidbodies at the target. Dropping restores the
 * original parent and the pickup trigger.
 */
using UnityEngine;
using UnityEngine.UI;

using Brabedor.GameUtils;

/// <summary>
/// Selects how OnFire shoots; Beam skips the fire-rate check.
/// </summary>
public enum WeaponType {
    Hitscan,
    Projectile,
    Beam
}

[RequireComponent(typeof(AudioSource))]
public class Weapon : EntityIO
{

    public Sprite weaponIcon;
    public WeaponType weaponType;
    /// <summary>
    /// Set by OnPickup and read when firing and when dealing damage.
    /// </summary>
    private Outlord owner;
    public GameObject bulletPrefab;

    public LayerMask layerMask;

    public int ammoTotal;
    /// <summary>
    /// Rounds left to fire; each shot takes one, and OnFire does nothing at 0.
    /// </summary>
    public int ammoClip;
    public float baseDamage;
    public float fireRate;

    [Range(0.1f, 1.0f)] public float shotScreenShake = 0.4f;
    public float shotScreenShakeDamping = 1.5f;

    public Collider triggerCollider;
    public GameObject hitEffectPrefab;
    /// <summary>
    /// Seconds since the last hitscan or projectile shot. It starts at 0, so the first shot also
    /// waits one fire interval.
    /// </summary>
    private float timeSinceLastFired;

    private AudioSource audioSource;
    public AudioClip pickupFX;
    public AudioClip shootFX;
    public AudioClip dropFX;
    public AudioClip reloadFX;
    public float projectileVelocity = 10;

    private Transform previousParent;
    public float repickupTimeThreshold = 1.0f;
    private float timeSinceDropped; // Do a time since dropped to not be able to pick back up quick
        

    void Start()
    {
        timeSinceLastFired = 0;
        // Remembered so that be_dropped can put the weapon back under it.
        previousParent = this.transform.parent;
        timeSinceDropped = 0;
        audioSource = GetComponent<AudioSource>();
    }

    void Update()
    {
        timeSinceLastFired += Time.deltaTime;
        timeSinceDropped += Time.deltaTime;
    }

    #region Physical Interactions
    public virtual void OnPickup(Outlord o, GameObject parent) {
        owner = o;
        this.transform.SetParent(parent.transform);
        this.transform.localPosition = new Vector2(0, 0);
        Debug.Log(this.gameObject.name + " was picked up");
        triggerCollider.enabled = false;
        audioSource.clip = pickupFX;
        audioSource.Play();
    }

    public virtual void OnDrop() {

    }

    public virtual void OnReload() {

    }

    /// <summary>
    /// A shot uses a round; beams fire on every call. Hitscan and projectile shots are limited to
    /// fireRate per second, and 0 means no limit; e.g. fireRate 4 needs more than 0.25 s since the
    /// last shot.
    /// </summary>
    public void OnFire(Vector2 targetXY)
    {
        bool fired = false;
        if (ammoClip > 0) {
            if (weaponType == WeaponType.Beam) {
                BeamFire(targetXY);
                fired = true;
            } else if (fireRate == 0 || timeSinceLastFired > 1.0f/fireRate) {
                timeSinceLastFired = 0;
                fired = true;
                if (weaponType == WeaponType.Hitscan) {
                    HitscanFire(targetXY);
                } else if (weaponType == WeaponType.Projectile) {
                    ProjectileFire(targetXY);                   
                }
            }
            if (fired) {
                ammoClip--;
                if(owner.isLocal)
                    GMS.instance.manager.ScreenShake(shotScreenShake, shotScreenShakeDamping);
                audioSource.clip = shootFX;
                audioSource.Play();
            }
        }
    }

    public void ProjectileFire(Vector2 targetXY)
    {
        GameObject go = GameObject.Instantiate(bulletPrefab, this.gameObject.transform.position, Quaternion.identity);
        // Velocity points from the weapon to the target at projectileVelocity; for example, a
        // weapon at (0,0), a target at (3,4) and a speed of 10 give (6,8).
        go.GetComponent<Rigidbody2D>().velocity = (targetXY - (Vector2)this.transform.position).normalized * projectileVelocity;
    }

    public void BeamFire(Vector2 targetXY) {
        // Beam shots reuse the hitscan ray; they differ only in that OnFire fires them on every
        // call.
        HitscanFire(targetXY);
    }

    public void HitscanFire(Vector2 targetXY) {
        RaycastHit hit;
        float distance = 100.0f;
        // targetXY.y is used as the world Z, so the aim is flattened onto the X-Z plane.
        Vector3 dir = new Vector3(targetXY.x - this.transform.position.x, 0, targetXY.y - this.transform.position.z).normalized;
        // Only colliders on layerMask within 100 units count; a miss does nothing.
        if (Physics.Raycast(this.transform.position, dir, out hit, distance, layerMask)) {
            GameObject.Instantiate(hitEffectPrefab, hit.point, Quaternion.LookRotation(hit.normal) * Quaternion.Euler(0, -90, 0));
            OnHitObject(hit.collider.gameObject, dir);
        }
    }

    /// <summary>
    /// Reverses OnPickup: restores the saved parent, turns the trigger back on and restarts the
    /// drop timer.
    /// </summary>
    public void be_dropped(GameCharacter2D d) {
        this.transform.SetParent(previousParent);
        Debug.Log(this.gameObject.name + " was dropped");
        triggerCollider.enabled = true;
        timeSinceDropped = 0;
    }





    #endregion



    public void OnHitObject(GameObject go, Vector3 dir) {
        Debug.Log("Object hit was " + go.name + " with tag " + go.tag);
        // Only these two tags take damage, and each must have Outlord and Rigidbody components.
        if (go.tag == "OutlordBot" || go.tag == "Player") {
            go.GetComponent<Outlord>().TakeDamage(baseDamage, this.owner.playerName, this.name);
            // Knockback scales with damage; for example, a baseDamage of 20 gives an impulse of 4
            // along the shot.
            go.GetComponent<Rigidbody>().AddForce(dir * baseDamage / 5f, ForceMode.Impulse);
        }
	}
}
