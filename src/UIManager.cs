using UnityEngine;

/// <summary>
/// The arena's screen fader. KillBox waits for its fade-out before it restarts the level.
/// </summary>
public class UIManager : MonoBehaviour
{
}
