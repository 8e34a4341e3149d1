/*
 * Shows the end-of-game message passed to EndGame in its assigned text element.
 */
using UnityEngine;
using UnityEngine.UI;

public class EndGameUI : MonoBehaviour {
    public Text endMessage;
	
	void Start () {
		
	}
	
	void Update () {
		
	}

    public void EndGame(string message) {
        endMessage.text = message;
    }
}
