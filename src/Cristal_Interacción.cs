using UnityEngine;

//Este script es para hacer hincapie en los cristales azules
//cuando el personaje el toca, este le sumará una cantidad de puntos aleatoria y destruira el prefab en cuestion
public class Cristal_Interacción : MonoBehaviour
{
    private float timer;
    public float tiempoVidaCristal = 10f;
    private AudioSource sonidoCristal;
    private Light luz;
    

    public void Start()
    {
        sonidoCristal = GetComponent<AudioSource>();
        luz = GetComponent<Light>();
    }

    //si el personaje toma el cristal azul le suma puntos al conteo de cristales para el UI
    private void OnTriggerEnter(Collider personajeCollider)
    {
        if (personajeCollider.CompareTag("Personaje"))
        {
            // Float Random.Range includes both ends, so each crystal adds 1 to 10 points and
            // reaching 100 takes between 10 and 100 pickups.
            ConteoCristales.cantidadCristalesAzul = ConteoCristales.cantidadCristalesAzul + Random.Range(1f, 10f);
            sonidoCristal.Play();
            luz.enabled = false;
            GetComponent<Collider>().enabled = false;
            // Delayed so the pickup sound can finish playing; the light is switched off right away
            // as feedback.
            Destroy(gameObject, 0.7f);
        }

    }
    //El timer es para que destruya el prefab luego de un tiempo en el juego, cosa que no se sobrecargue
    // Update is called once per frame
    public void Update()
    {
        timer += Time.deltaTime;
        if (timer >= tiempoVidaCristal)
        {
            Destroy(gameObject);
        }
    }
}
