/*
 * Trigger volume that destroys whatever enters it and, when the matching flag is set, reloads the
 * current scene after a player or an enemy enters.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class KillBox : MonoBehaviour
{
    public bool RestartOnPlayerKill;
    public bool RestartOnEnemyKill;

    void OnTriggerEnter(Collider coll) 
    {
        if (RestartOnPlayerKill && coll.CompareTag("Player"))
        {
            StartCoroutine(RestartLevel());
        }
        if(RestartOnEnemyKill && coll.CompareTag("Enemy"))
        {
            StartCoroutine(RestartLevel());
        }
        // Runs for every collider, whether or not a flag matched; the restart coroutine runs on
        // this box, so it keeps going.
        Destroy(coll.gameObject);
    }

    IEnumerator RestartLevel()
    {
        // Handle Fadeout
        UIManager UI = GameObject.FindObjectOfType<UIManager>();

        // The 0.7 s wait happens only when a UIManager exists; otherwise the reload is immediate.
        if (UI != null)
        {
            // Set FadeOut seconds
            float fadeOutTime = .7f;

            // Wait for the fade out
            yield return new WaitForSeconds(fadeOutTime);
        }

        // Restart After Wait
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
