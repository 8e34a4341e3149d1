using UnityEngine;

using Brabedor.GameUtils;

/// <summary>
/// The game's character, played here or by a remote player or a bot.
/// </summary>
public class Outlord : GameCharacter2D
{
    public bool isLocal;
    public string playerName;
    public float health = 100;

    public void TakeDamage(float amount, string attackerName, string weaponName) {
        health -= amount;
        Debug.Log(playerName + " was hit by " + attackerName + " with " + weaponName);
    }
}
