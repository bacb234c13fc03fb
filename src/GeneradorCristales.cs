using System;
using UnityEngine;

//Este script es para que cada x cantidad de tiempo se instancie un cristal azul
//en una posicion tomada aleatoriamente dentro de un rango
public class GeneradorCristales : MonoBehaviour
{

    //declaramos el prefab del cristal como publico para poder linkearlo en inspector
    public GameObject cristalAzul;
    //Creamos la variable publica del tiempo (de la generación)
    public float tiempoCristales = 2f;


    //Funcion para generar al cristal luego de x tiempo en el juego adentro del los rango 
    // Start is called before the first frame update

    private void Start()
    {

        // InvokeRepeating finds the method by its name, so renaming GeneradorCristalesAzul
        // silently stops the spawning. The first crystal comes after tiempoCristales seconds, then
        // one more every tiempoCristales seconds.
        InvokeRepeating("GeneradorCristalesAzul", this.tiempoCristales, this.tiempoCristales);
    }

    private void Update()
    {
        
    }

    private void GeneradorCristalesAzul()
    {
        // UnityEngine.Random is spelled out because System also has a Random. Crystals land on a
        // square from 30 to 170 in x and z, at height 1.
        Vector3 posicionCristalAzul = new Vector3(UnityEngine.Random.Range(30f, 170f), 1, UnityEngine.Random.Range(30f, 170f));

        Instantiate(cristalAzul, posicionCristalAzul, cristalAzul.transform.rotation);
    }
    private void GeneradorCristalesAnaranjado(){

    }
}
