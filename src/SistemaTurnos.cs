/*
 * Holds the Multijugador flag that the example and the tests set before a Metralla hits jugador2.
 */
using UnityEngine;

public class SistemaTurnos : MonoBehaviour
{
    public bool Multijugador;
}
