using UnityEngine;

/// <summary>
/// Holding "u" aims and stops movement; "i" while aiming shoots. Both feed the animator bools each
/// frame.
/// </summary>
public class PersonajeAnimaciones : MonoBehaviour
{
    private PersonajeMovimiento personajeMovimientoScript;
    public GameObject puntaPistola;
    private InstanciarBala instanciarBala;
    private Light luzDisparo;
    public Animator personajeAC; //laburar con el animator
    public float personajeVelocidadAtaque = 1f; //me da el tiempo entre animaciones para poder "sincronizar" y que se siente bien
    public bool personajeEstaCorriendo;
    public bool personajeApuntar; //creo un bool public para hacer interaccion entre los personajes
    private bool presionarTeclaApuntar; //variable de tipo bool que cuando la tecla se presione me es true. asi se target
    private bool presionarTeclaDisparar;//variable de tipo bool que cuando la tecla se presione me es true. asi puedo disparar

    //Creo un timer aparte para la fluidez del juego en si, como por ejemplo con la 
    //velocidad de ataque y el tiempo con el que desaparece la luz del tiro (corregido en una decimcia, pasar de 0.3 a 0.4)
    private float timer;
    /// <summary>
    /// The shot light stays on until timer reaches 0.4 s. A shot resets timer, so this is counted
    /// from the last shot.
    /// </summary>
    private float tiempoLuz = 0.4f;


    public void Awake() //lo inicializo en awake para mejorar el rendimiento y no tener que hacerlo mas adelante en el render
    {
        //referencia para que me cambie a "true" el personajeEstaCorriendo (igual para el enemigo)
        instanciarBala = puntaPistola.GetComponent<InstanciarBala>();
        // puntaPistola must be assigned in the inspector and carry both InstanciarBala and a
        // Light, or Awake throws.
        luzDisparo = puntaPistola.GetComponent<Light>();
        personajeMovimientoScript = GetComponent<PersonajeMovimiento>();
        personajeEstaCorriendo = false;//Ponemos a false la variable en caso de que no se presione la tecla
        personajeApuntar = false;
    }
     // Update is called once per frame
    public void Update()
    {
        //timer me da un temporizador para la espera de las animaciones que se solapan en el juego//
        timer += Time.deltaTime;
        presionarTeclaApuntar = Input.GetKey("u");//u tecla no se disprara y estara en posicion de batalla
        if (presionarTeclaApuntar)
        {
            personajeApuntar = presionarTeclaApuntar;
            // Movement is disabled while aiming, so the character neither walks nor turns then.
            personajeMovimientoScript.enabled = false;

            // GetKeyDown is true only on the frame the key goes down, so holding "i" fires once.
            presionarTeclaDisparar = Input.GetKeyDown("i"); //si presiona tecla acepta
            if (presionarTeclaDisparar) //acepta
            {
                PersonajeDisparar();
            }
        }
        else
        {
            personajeApuntar = presionarTeclaApuntar;
            personajeMovimientoScript.enabled = true;
        }
        //temporizador///////////////////////////////
        if (timer >= tiempoLuz)
        {
            luzDisparo.enabled = false;
        }
    personajeAC.SetBool("Bool_Apuntar", personajeApuntar);

    personajeAC.SetBool("Bool_Disparar", presionarTeclaDisparar);//Y LA FUNCION PERSONAJEDISPARAR ANIMATOR.SETBOOL CON EL STRING DE PARAMETRO DEL ANIMATOR PARA CONSULTAN
    }

    
    //creamos una función que sirva para que el personaje corra o no
    public void PersonajeAnimacionesCorrer()
    {
        personajeAC.SetBool("Bool_Idle_Run", personajeEstaCorriendo);
    }

    public void PersonajeAnimMorir()
    {
        
        personajeAC.SetTrigger("Die");
    }
    //este metodo sirve para efectuar el disparo del personaje (de la bala)
    public void PersonajeDisparar(){
        //tenemos el timer como temporizador aunque es mas que nada una optimizacion
        //para que parezcan mas vivas las animaciones y la activacion en el juego.
        if (timer >= personajeVelocidadAtaque)
        {
            // A shot needs at least personajeVelocidadAtaque seconds (1 s by default) since the
            // last one. The reset also restarts the light countdown.
            timer = 0;
            presionarTeclaDisparar = true;
            personajeAC.SetBool("Bool_Disparar", presionarTeclaDisparar);
            
            //a la lucecita del disparo la ponemos en true y luego de 0.4f de segundos se desactiva
            //esto lo hago para que el disparo no tenga una luz eterna
            //En caso de que la cant de balas sea 0, no puede disparar
            if (PersonajeBalas.cantidadBalas > 0){
                // With no bullets the cooldown still resets and the shot animation still plays;
                // only the light and the bullet are skipped.
                luzDisparo.enabled = true;
                instanciarBala.Disparar();
            }
        }
        else
        {
            presionarTeclaDisparar = false;
        }
        
        
    }
}
