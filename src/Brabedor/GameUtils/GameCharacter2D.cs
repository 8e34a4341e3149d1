using UnityEngine;

namespace Brabedor.GameUtils {
    /// <summary>
    /// The base of the game's characters, such as Outlord.
    /// </summary>
    public class GameCharacter2D : MonoBehaviour { }
}
