using UnityEngine;

//este script es para hacer girar (sobre su eje) a los prefabs que tengan este script. 
//Lo utilizamos en los cristales para darles dinamismo e interes
public class Rotar : MonoBehaviour
{
    // Start is called before the first frame update
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
        // Spins 15, 30 and 45 degrees per second about x, y and z, at any frame rate.
        transform.Rotate(new Vector3(15, 30, 45) * Time.deltaTime);
    }
}
