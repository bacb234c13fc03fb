using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// The count is static so pickups and portals can add to it without holding a reference to this
/// text.
/// </summary>
public class ConteoCristales : MonoBehaviour
{
    // esta variable sirve para mostrar cuantos puntos de cristales ha juntado el personaje
    public static float cantidadCristalesAzul;

    //creamos un public para poder linkear el texto que vamos a cambiar de valor 
    //(la cantidad de cristales que disponemos)
    public Text cristalAzulTextoUI;

    /// <summary>
    /// Static values outlive a scene reload, so the count has to be reset here on every load.
    /// </summary>
    public void Awake()
    {
        cristalAzulTextoUI = GetComponent<Text>();
        //por si la cantidad de cristales no se inicializa en 0 de manera automatica
        cantidadCristalesAzul = 0;
    }

    // Update is called once per frame
    private void Update()
    {
        // This 100 must match the threshold in PersonajeCristalesListos, or the text and the
        // portals disagree.
        if (cantidadCristalesAzul < 100){
            cristalAzulTextoUI.text = "Crystals: " + cantidadCristalesAzul + " / 100.0";
        }else{
            if(PersonajeCristalesListos.tiene1000Puntos){
                cristalAzulTextoUI.text = "Go to Wisdom portal (blue)";
            }else cristalAzulTextoUI.text = "Go to Essence portal (orange)";
            
        }
    }
}
