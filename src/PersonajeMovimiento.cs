using UnityEngine;

/// <summary>
/// Tank controls: vertical input moves forward only and horizontal input turns. Everything runs in
/// FixedUpdate, so disabling this script stops both.
/// </summary>
public class PersonajeMovimiento : MonoBehaviour
{
    private PersonajeAnimaciones personajeAnimaciones;
    private AudioSource sonidoPasos;
    private float timerPasos;
    public float moverVelocidad = 5f;
    public float girarGrados = 180f;
    private Rigidbody cuerpoRigidoPersonaje;
    private Animator animadorPersonaje;
    private float moverEntradaTeclado;
    private float girarEntradaTeclado;

    // hacemos referencia al script para que cuando toquemos la tecla del teclado "a"
    //para que nos mueva a la izquierda cambie a true el bool de movimiento y asi cambie la animacion
    public void Awake()
    {
        personajeAnimaciones = GetComponent<PersonajeAnimaciones>();
        cuerpoRigidoPersonaje = GetComponent<Rigidbody>();
        animadorPersonaje = GetComponent<Animator>();
        sonidoPasos = GetComponent<AudioSource>();
    }

    public void FixedUpdate()
    {
        //getAxisRaw es como un valor -1 <x < 1
        //hacemos hincapié en que el eje X es para que gire el personaje y el eje Y para que se mueva hacia adelante
        moverEntradaTeclado = Input.GetAxisRaw("Vertical");
        girarEntradaTeclado = Input.GetAxisRaw("Horizontal");
        //si la entrada es 1 y valido que mueva
        if (moverEntradaTeclado > 0)
        {
            // Only positive input moves; backward input is ignored. In FixedUpdate deltaTime is
            // the fixed step, so at 0.02 s and speed 5 the character moves 0.1 units per step.
            Mover();
            timerPasos += Time.deltaTime;
            // Plays a footstep at most every 1.2 s while walking forward.
            if (timerPasos >= 1.2f)
            {
                sonidoPasos.Play();
                timerPasos = 0;
            }
        }

        // At 180 degrees per second and a 0.02 s step, a held key turns 3.6 degrees. Multiplying
        // onto the current rotation turns about the character's own up axis.
        Girar();
        Animar();
    }

    public void Update()
    {
    }

    //mueve controlandolo con las flechas, solo valido avance
    private void Mover()
    {
        //para tener un ritmo igual en todos los computadores, multiplico por Time.deltatime (constante de tiempo por frame)
        //asi me aseguro que se mueva igual en todas las pc con distintos fps
        Vector3 frenteMovimiento = transform.forward * moverEntradaTeclado * moverVelocidad * Time.deltaTime;
        //mueve la posicion (para apretar y se mueva)
        cuerpoRigidoPersonaje.MovePosition(cuerpoRigidoPersonaje.position + frenteMovimiento);
    }

    //este metodo sirve para girar al personaje (en eje x)
    private void Girar()
    {
        //Declaramos una variable de tipo net de la que utilizaremos para multiplicar la velocidad en base a los fps de cada pc
        float girarVelocidad = girarEntradaTeclado * girarGrados * Time.deltaTime;
        //guardamos todo en hueco final
        Quaternion hueco = Quaternion.Euler(0f, girarVelocidad, 0f);
        //que si seguimos apretando me siga girando en sentido decremental y al soltar boton se queda quieto
        cuerpoRigidoPersonaje.MoveRotation(cuerpoRigidoPersonaje.rotation * hueco);
    }

//este metodo sirve mas que nada para al momento de llamarlo nos guarde en memoria si es true o false el "guarenin correr"
//MUY BUEN METODO PARA CUANDO QUERAMOS AGREGAR NUEVAS INTERACCIONES COMO BAILAR, POR EJEMPLO
    private void Animar()
    {
        
        //si le apretamos a moverse lo ponemos a correr
        if(moverEntradaTeclado > 0){
            // Running shows only while moving forward, the same condition that moves the body.
            personajeAnimaciones.personajeEstaCorriendo = true;
        }
        //en caso conntrario, queda idle
        else{
            personajeAnimaciones.personajeEstaCorriendo = false;
        }
        //segun lo que la variables haya decidido, es lo que le llega al script animaciones para "hacer"
        personajeAnimaciones.PersonajeAnimacionesCorrer();

    }

}
