/*
 * Holds the public vida that the Metralla tests read after a hit.
 */
using UnityEngine;

public class DisparoPlayer : MonoBehaviour
{
    public float vida;
}
