using UnityEngine;

/// <summary>
/// Update only raises these flags. Awake clears them because static values outlive a scene reload.
/// </summary>
public class PersonajeCristalesListos : MonoBehaviour
{
    //Creamos las variables a las que verificaremos en caso de que el personaje tenga o no 100 puntos o 1000
    public static bool tiene100Puntos;
    public static bool tiene1000Puntos;
    private float puntos;

    public void Awake()
    {
        //si el personaje recién empieza el game así que no tiene ninguno de los dos niveles de puntaje
        tiene100Puntos = false;
        tiene1000Puntos = false;
    }
    // Update is called once per frame
    private void Update()
    {
        //en caso de tener 100 puntos en el canvas su puntaje, ponemos en verdadero la variable
        puntos = ConteoCristales.cantidadCristalesAzul;
        if (puntos >= 100)
        {
            tiene100Puntos = true;
        }
        //o si en caso de conseguir los 1000, espera que el personaje pase por el portal
        if (puntos >= 1000)
        {
            // Each check stands alone, so 1000 points sets both flags in the same frame.
            tiene1000Puntos = true;
        }
       
    }
}
