using System;
using UnityEngine;

public class GeneradorBalas : MonoBehaviour
{

    //declaramos el prefab del pickup como publico para poder linkearlo en inspector
    public GameObject curaPickUp;
    //Creamos la variable publica del tiempo (de la generación)
    public float tiempoGenerarCura = 2f;


    //Funcion para generar al pickup luego de x tiempo en el juego adentro del los rango 
    // Start is called before the first frame update

    private void Start()
    {

        // Called by name, so renaming GenerarNuevaCura stops the spawning with no error. One
        // pickup every tiempoGenerarCura seconds.
        InvokeRepeating("GenerarNuevaCura", this.tiempoGenerarCura, this.tiempoGenerarCura);

    }
    // Update is called once per frame
    private void Update()
    {
        
    }

    private void GenerarNuevaCura()
    {
        // Same 30 to 170 square as the crystal spawner. The full UnityEngine.Random name avoids
        // the clash with System.Random.
        Vector3 posicionPickUp = new Vector3(UnityEngine.Random.Range(30f, 170f), 1, UnityEngine.Random.Range(30f, 170f));

        Instantiate(curaPickUp, posicionPickUp, curaPickUp.transform.rotation);
    }
}
