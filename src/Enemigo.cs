/*
 * Holds only vida, which the tests read to check that an Enemy-tagged object was healed.
 */
using UnityEngine;

public class Enemigo : MonoBehaviour
{
    public float vida;
}
