using UnityEngine;

//Este script va en la punta de la pistola: instancia la bala y la manda hacia adelante
//PersonajeAnimaciones lo llama solo si el personaje tiene balas
public class InstanciarBala : MonoBehaviour
{
    //declaramos el prefab de la bala como publico para poder linkearlo en inspector
    public GameObject bala;
    //velocidad con la que sale la bala de la punta de la pistola
    public float velocidadBala = 20f;
    //la bala se destruye luego de este tiempo, cosa que no se sobrecargue
    public float tiempoVidaBala = 3f;

    public void Disparar()
    {
        GameObject nuevaBala = Instantiate(bala, transform.position, transform.rotation);
        nuevaBala.GetComponent<Rigidbody>().velocity = transform.forward * velocidadBala;
        //cada disparo gasta una bala
        PersonajeBalas.cantidadBalas--;
        Destroy(nuevaBala, tiempoVidaBala);
    }
}
