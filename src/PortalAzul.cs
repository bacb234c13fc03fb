/*
 * Loads the scene at build index 4 when a Personaje-tagged collider enters, but only once
 * PersonajeCristalesListos has set tiene1000Puntos; other colliders just log a message.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PortalAzul : MonoBehaviour
{

    private void OnTriggerEnter(Collider personajeCollider)
    {
        if (personajeCollider.CompareTag("Personaje"))
        {
            if (PersonajeCristalesListos.tiene1000Puntos)
            {
                Debug.Log("Personaje Listo Azul");
                SceneManager.LoadScene(4);
            }
        }
        else Debug.Log("No está listo");
    }
    private void Update()
    {

    }

}
