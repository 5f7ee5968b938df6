/*
 * Waits two seconds after Start, then loads the Village scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour
{

	// Use this for initialization
	void Start ()
    {
        Invoke("playGame", 2);
	}

    void playGame()
    {
        SceneManager.LoadScene("Village");
    }
}
