/*
 * Carries a damage value and destroys itself on any trigger contact except objects tagged Player,
 * Weapon or Item, leaving a splash effect where it was if one is set.
 */
using UnityEngine;

public class Projectile : MonoBehaviour {
    
    [Range(1,100)]
    public int damageAmount = 10;
    public GameObject splashPrefab;

    public int get_damage() {
        return damageAmount;
    }

	void Start () {
		
	}
	
	void Update () {
		
	}

    private void OnTriggerEnter2D(Collider2D other) {
        GameObject o = other.gameObject;
        if (o.tag == "Enemy") {
            Debug.Log("hit enemy");
            // Destroy takes effect at the end of the frame, so transform.position is still valid
            // for the splash below.
            GameObject.Destroy(this.gameObject);
            if (splashPrefab) {
                Instantiate(splashPrefab, transform.position, Quaternion.identity);
            }
        } else if (o.tag == "Player" || o.tag == "Weapon" || o.tag == "Item") {

        } else {
            GameObject.Destroy(this.gameObject);
            if (splashPrefab) {
                Instantiate(splashPrefab, transform.position, Quaternion.identity);
            }
        }
    }
}
