using UnityEngine;

/// <summary>
/// Holds health and plays the death once.
/// </summary>
public class PersonajeVida : MonoBehaviour
{
   // Creamos la variable publica para que podamos parametrizar seguna personaje/enemigo cuanta vida tiene asignada
    public float personajeVidaActual;
    public bool personajeEstaVivo;
    public AudioSource pain;
    public AudioSource pain2;
    public AudioSource pain3;

    //Una vez que esté muerto nos dirigiremos a hacer el trabajo con la animación, esta funcion hara que las anim tengan efecto mediante un booleano
    //ademas estaremos desactivando cada uno de los scripts (que son dos lo que hay que desactivar).
    private PersonajeAnimaciones personajeAnimaciones;
    private PersonajeMovimiento personajeMovimientoScript;

        // Cada personaje "Personaje/Enemigo" tiene como variable publica la vida inicial de sus personajes.   
    public float personajeVidaInicial = 100;

    /// <summary>
    /// Health starts at personajeVidaInicial, which can be set per character in the inspector.
    /// </summary>
    public void Awake()
    {
        //si el personaje volvio a spawnear con x tiempo entre muerte y muerte 
        personajeVidaActual = personajeVidaInicial;
        personajeEstaVivo = true;
        personajeAnimaciones = GetComponent<PersonajeAnimaciones>();
        personajeMovimientoScript = GetComponent<PersonajeMovimiento>();
    }

    // Update is called once per frame
    public void Update()
    {
        //si el personaje tiene 0 o menos de vida y además personajeEstaVivo es true, desactivo los otros scripts y activo la funcion personajeanimacionesmorir
        if (personajeVidaActual <= 0 && personajeEstaVivo == true )
             {
                // The personajeEstaVivo guard makes this run once; without it Die would fire on
                // every frame at zero or less. Disabling the two scripts stops aiming, shooting
                // and walking after death.
                personajeEstaVivo = false;
                personajeAnimaciones.PersonajeAnimMorir();
                personajeMovimientoScript.enabled = false;
                personajeAnimaciones.enabled = false;
             }
        
        
}
}
