using Invector.CharacterController;
using UnityEngine;

/// <summary>
/// One in each level. Its enemies stand still until the fight starts; then each one that dies
/// counts toward GamePlay's kill count.
/// </summary>
public class EnemySpawn : MonoBehaviour
{
    public GameObject[] enemies;

    public void StartLevel()
    {
        foreach (GameObject enemy in enemies)
        {
            vCharacter character = enemy.GetComponent<vCharacter>();
            character.enabled = true;
            character.onDead.AddListener(delegate { GamePlay._countEnemies++; });
        }
    }
}
