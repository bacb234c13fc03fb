using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Health bar and red hit flash for the player.
/// </summary>
public class PersonajeUI : MonoBehaviour
{
    ////creamos un public para poder linkear el Slider que vamos a cambiar de valor que disponemos en el UI 
    public Slider personajeSlider;
    //necesitamos esta variable para poder ponerle en la capa superior la imagen de roja que luego blendearemos
    //y bajaremos el valor del Alpha del color para que no se vea siempre
    public Image pantallaRoja;
    
    //Accedemos a la clase Color y declaramos un color con el rgb con los valores del (1,0,0) que equivale al rojo (el alpha 1)
    public Color colorPantallaRoja = new Color(1, 0, 0, 1);

    //Por si queremos cambiar al color por un altertable (en el inspector) o si quesieramos aumentar o disminuir con el delay (en sí el tiempo de la transición para rebajar
    //el color alpha de la imagen roja) 
    public float duracionPantallaRoja = 0.5f;
    
    //Aparte al Awake y Update que tenia, decidi pasarle el Awake a los scripts Personaje/Enemigo
    //por si despues a futuro (en caso de haber entendido bien la consigna) queremos linkear estos scripts
    //a cada uno de los personajes a no ser los ya hardcodeado que teniamos en los anteriores trabajos practicos
    
    //pone el color para que se vea cuando recibe un golpe
    public void PintarPantallaRoja(){
            // Sets the full red, alpha 1, from colorPantallaRoja; BorrarPantallaRojaConDelay fades
            // it back out.
            pantallaRoja.color = colorPantallaRoja;
        }
//este metodo lo tomaremos como un delay en tiempo y como afectaria en el alpha del color
//usamos lerp para así lograr esconder el color suavemente en la pantalla
    public void BorrarPantallaRojaConDelay(){
        // Each call moves the color duracionPantallaRoja * deltaTime of the way to clear, about
        // 0.8% at 0.5 and 60 fps. It only fades if called every frame, and it approaches clear
        // without reaching it exactly.
        pantallaRoja.color = Color.Lerp (pantallaRoja.color, Color.clear, duracionPantallaRoja * Time.deltaTime);
    }
    //este metodo "BarraDeVida" hubiera sido útil si con el personaje/enemigo podiamos "intercambiar"
    //las barras de vida, pero pasa a otro script porque tienen linkeado los objetos sliders inherentes al tag del inspector
    public void BarraDeVida(){

    }
}
