using UnityEngine.UI;
using UnityEngine;

public class PersonajeBalas : MonoBehaviour
{
    // esta variable sirve para mostrar cuantas balas tiene el personaje
    //y tambien para la optimizacion al momento de instanciar
    public static int cantidadBalas;

    //referencia al texto que vamos a cambiar de valor 
    //(la cantidad de balas que disponemos)
    private Text balasUI;

    /// <summary>
    /// The Text has to sit on this same object. The count is static and survives a scene reload, so
    /// a restart gets back to 5 only here.
    /// </summary>
    public void Awake()
    {
        balasUI = GetComponent<Text>();
        //el personaje empieza con 5 balas
        cantidadBalas = 5;
    }

    // Update is called once per frame
    private void Update()
    {
        balasUI.text = "Bullets: " + cantidadBalas;
    }
}
