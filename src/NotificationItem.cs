using UnityEngine;
using UnityEngine.UI;

public class NotificationItem : MonoBehaviour
{
    public Text notificationText;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Sets the displayed text; notificationText must be assigned.
    /// </summary>
    public void SetText(string t) {
        notificationText.text = t;
    }
}
