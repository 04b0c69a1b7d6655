/*
 * Reloads the currently active scene by its build index when called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Restart : MonoBehaviour
{
    public void RestartMethod()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
}
