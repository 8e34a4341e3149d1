/*
 * Keeps one inventory panel reachable through a static instance, and adds weapon entries by
 * cloning a prefab under the weapon panel and filling it in.
 */
using UnityEngine;

public class InventoryPanel : MonoBehaviour
{
    private static InventoryPanel _instance;
    public GameObject weaponInvItemPrefab;
    public GameObject itemInvItemPrefab;
    public GameObject weaponPanel;
    public GameObject itemsPanel;

    public void Awake()
    {
        // Any panel other than the one FindObjectOfType returns destroys its own GameObject, so
        // only that one is stored.
        InventoryPanel tempInstance = GameObject.FindObjectOfType<InventoryPanel>();
        if (tempInstance != this) {
            GameObject.Destroy(this.gameObject);
        } else {
            _instance = tempInstance;
        }
    }

    void Start() {
        
    }

    void Update() {
		
    }

    public void AddWeapon(string name, Sprite image) {
        InventoryItem go = GameObject.Instantiate(weaponInvItemPrefab).GetComponent<InventoryItem>();
        // set parent
        go.transform.SetParent(weaponPanel.transform);
        go.SetItem(name, image);
    }
    public static InventoryPanel instance {
        get { return _instance; }
    }
}
