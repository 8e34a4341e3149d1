/*
 * Scales a health fill's width to a percentage of the width it had at Start; 50 halves it.
 */
using UnityEngine;

public class HealthBar : MonoBehaviour
{
    public RectTransform healthFill;
    private float originalWidth;

    void Start() {
        originalWidth = healthFill.rect.width;
    }

    void Update() {

    }

    public void UpdateHealth(float percent) {
        healthFill.sizeDelta = new Vector2((percent * originalWidth) / 100f, healthFill.sizeDelta.y);
    }
}
