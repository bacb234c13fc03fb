/*
 * Exit ends the running application through Application.Quit.
 */
using UnityEngine;
using UnityEngine.UI;


public class QuitButton : MonoBehaviour
{
    public Canvas canvasDondeEstaElBoton;
    public Button exitButton;

    public void Exit()
    {
        UnityEngine.Application.Quit();
    }
}
