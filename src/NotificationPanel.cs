using UnityEngine;

public class NotificationPanel : MonoBehaviour
{
    public GameObject notificationItemPrefab;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Newest notifications go to the top and remove themselves after time seconds, five by
    /// default.
    /// </summary>
    public void AddNotification(string text, float time=5.0f) {
        NotificationItem go = GameObject.Instantiate(notificationItemPrefab).GetComponent<NotificationItem>();
        go.SetText(text);
        go.transform.SetParent(this.transform);
        go.transform.SetAsFirstSibling();
        GameObject.Destroy(go.gameObject, time);
    }
}
