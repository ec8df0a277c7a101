using UnityEngine;

public class CamaraSeguimiento : MonoBehaviour
{
    public bool movimiento;
    public Transform target;

    void LateUpdate()
    {
        if (movimiento)
        { //sigue al objetivo en x e y
            // Keeps its own z so the camera stays at its depth.
            transform.position = new Vector3(target.position.x, target.position.y, transform.position.z);
        }
    }
}
