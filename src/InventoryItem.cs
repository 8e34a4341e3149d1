/*
 * Fills an inventory slot's name text, icon and hotkey label from SetItem.
 */
using UnityEngine;
using UnityEngine.UI;

public class InventoryItem : MonoBehaviour
{
    public Text nameText;
    public Text hotkeyText;
    public Image itemImage;

    void Start() {

    }

    void Update() {

    }

    public void SetItem(string name, Sprite image) {
        nameText.text = name;
        itemImage.sprite = image;
        // The hotkey is the sibling index, so the first slot shows 0.
        hotkeyText.text = this.transform.GetSiblingIndex().ToString();
    }
}
