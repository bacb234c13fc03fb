using UnityEngine;

public class VidaPickUp : MonoBehaviour
{
    private float timer;
    public float tiempoVidaEnJuego = 10f;
    private GameObject CanvasPadre;
    private PersonajeUI personajeUIScript;
     private AudioSource sonidoPickUp;
        private Light luz;

    public void Start()
    {
        sonidoPickUp = GetComponent<AudioSource>();
        luz = GetComponent<Light>();
        // Needs one active object tagged "PersonajeUI" with a PersonajeUI component when the
        // pickup spawns; otherwise the lookup returns null and the next line throws.
        CanvasPadre = GameObject.FindGameObjectWithTag("PersonajeUI");
        personajeUIScript = CanvasPadre.GetComponent<PersonajeUI>();
    }

    private void OnTriggerEnter(Collider personajeCollider)
    {
        if (personajeCollider.CompareTag("Personaje"))
        {
            // The touching collider must carry PersonajeVida.
            var PersonajeVidaScript = personajeCollider.GetComponent<PersonajeVida>();
            //en caso de tener mas de 90 de vida queda en 100, si no suma 10
            if(PersonajeVidaScript.personajeVidaActual > 90){
                // Health is capped at 100: 95 becomes 100, while 85 becomes 95. The slider gets
                // the same value so the bar matches health.
                PersonajeVidaScript.personajeVidaActual = 100;
                personajeUIScript.personajeSlider.value = PersonajeVidaScript.personajeVidaActual;
            }
            else
            {
                PersonajeVidaScript.personajeVidaActual = PersonajeVidaScript.personajeVidaActual + 10;
                personajeUIScript.personajeSlider.value = PersonajeVidaScript.personajeVidaActual;
            }
            sonidoPickUp.Play();
            luz.enabled = false;
            GetComponent<Collider>().enabled = false;
            // Delayed so the pickup sound plays out before removal.
            Destroy(gameObject, 0.7f); 
        }
    }
    //El timer es para que destruya el prefab luego de un tiempo en el juego, cosa que no se sobrecargue
    // Update is called once per frame
    public void Update()
    {
        timer += Time.deltaTime;
        if (timer >= tiempoVidaEnJuego)
        {
            Destroy(gameObject);
        }
    }
}
