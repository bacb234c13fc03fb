using UnityEngine;

/// <summary>
/// First portal. Once tiene100Puntos is set, a touch adds 1 to 10 points and sets tiene1000Puntos.
/// That opens the blue portal and changes the crystal text.
/// </summary>
public class PortalAnaranjado : MonoBehaviour
{
    //creamos la variable para referirnos al sistema de particulas del prefab
    //que luego utlizaremos en el OnTrigger
    private ParticleSystem particulas;

    //si colisiona el personajeCollider y solo en caso de que tenga el tag "Personaje".
    //emitira las particulas
    private void OnTriggerEnter(Collider personajeCollider)
    {   //no es necesario el tag porque se usara un prefab, pero es una manera de asegurarnos
        if (personajeCollider.CompareTag("Personaje"))
        {
            if (PersonajeCristalesListos.tiene100Puntos)
            {
                Debug.Log("Personaje Listo");
                ConteoCristales.cantidadCristalesAzul = ConteoCristales.cantidadCristalesAzul + Random.Range(1f, 10f);

                PersonajeCristalesListos.tiene1000Puntos = true;
                // Emit sends all 4000 particles in one burst; particulas is fetched in Awake so it
                // is ready before any trigger.
                particulas.Emit(4000);
            }

        }
        else Debug.Log("No está listo");
    }
    public void Awake(){
        particulas = GetComponent<ParticleSystem>();
    }
    private void Start()
    {

    }

    // Update is called once per frame
    private void Update()
    {

    }

}
