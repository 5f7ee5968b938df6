using UnityEngine;

/// <summary>
/// The enemy's level, which the fight-info panel shows for the wave.
/// </summary>
public class EnemyLevel : MonoBehaviour
{
    [System.Serializable]
    public class Stats
    {
        public int Level = 1;
    }

    public Stats _enemyLevel = new Stats();
}
