using UnityEngine;

public class CamMove : MonoBehaviour
{
    public bool animamosCamara;
    public float velocidad = 5f;

    void Update()
    {
        if (animamosCamara)
        { //mueve la camara cada frame mientras dura la animacion
            // At velocidad 5 and 0.1 s frames, it moves 0.5 along x.
            transform.Translate(velocidad * Time.deltaTime, 0, 0);
        }
    }
}
