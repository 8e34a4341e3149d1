using UnityEngine;

namespace Brabedor.GameUtils {
    /// <summary>
    /// The base of the game's entities that can be picked up and used, such as Weapon.
    /// </summary>
    public class EntityIO : MonoBehaviour { }
}
