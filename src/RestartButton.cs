/*
 * Restart loads the scene at build index 2, replacing the current scene.
 */
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.SceneManagement;

public class RestartButton : MonoBehaviour
{
    public Canvas canvasPersonaje;
    public Button restartButton;

    public void Restart()
    {
        SceneManager.LoadScene(2);
    }
}
