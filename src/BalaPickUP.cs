/*
 * Adds one bullet to the shared PersonajeBalas count when a Personaje-tagged collider enters, then
 * removes itself; if nobody takes it, it expires after tiempoBala seconds.
 */
using UnityEngine;

public class BalaPickUP : MonoBehaviour
{
    private float timer;
    public float tiempoBala = 10f;
    private AudioSource sonidoPickUp;

    private Light luz;
    public void Start()
    {
        sonidoPickUp = GetComponent<AudioSource>();
        luz = GetComponent<Light>();
    }

    private void OnTriggerEnter(Collider personajeCollider) {
        
        if(personajeCollider.CompareTag("Personaje")){
            PersonajeBalas.cantidadBalas++;
            sonidoPickUp.Play();
            luz.enabled = false;
            // Turning off the collider stops re-entries from adding more bullets during the 0.7 s
            // delay left for the sound to play.
            GetComponent<Collider>().enabled = false;
            Destroy(gameObject, 0.7f);
        }
    }
    // Update is called once per frame
    public void Update()
    {
        timer += Time.deltaTime;
        if (timer >= tiempoBala)
        {
            Destroy(gameObject);
        }
    }
}
