/*
 * Launches a short-lived projectile in a random direction. When it touches a Player or Enemy, it
 * adds damage to that target's vida, points the follow camera at the target and removes itself.
 * Awake finds the turn system and camera by tag, so both tagged objects must exist when this
 * spawns.
 */
using UnityEngine;

public class MetrallaSanacion : MonoBehaviour {
    public CamaraSeguimiento scriptCam;
    public SistemaTurnos scriptTurn;
    /// <summary>
    /// Seconds before the projectile removes itself if it hits nothing.
    /// </summary>
    public float timeDestroy = 4f;
    /// <summary>
    /// Added, not subtracted, to the target's vida: with 5, a vida of 20 becomes 25.
    /// </summary>
    public float damage = 5f;

    // Use this for initialization
    void Awake () {
        scriptTurn = GameObject.FindGameObjectWithTag("turnos").GetComponent<SistemaTurnos>();
        scriptCam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CamaraSeguimiento>();


        // The integer Range excludes its upper bound, so this yields 1 to 5, one value per case
        // below.
        int randomStart = Random.Range(1, 6);
        Vector2 fuerza = new Vector2();

        switch (randomStart)
        {
            case 1:
                fuerza = new Vector2(Random.Range(-250, -300), Random.Range(250, 300));
                break;

            case 2:
                fuerza = new Vector2(Random.Range(300, 350), Random.Range(300, 350));
                break;
            case 3:
                fuerza = new Vector2(Random.Range(250, 300), Random.Range(250, 300));
                break;
            case 4:
                fuerza = new Vector2(Random.Range(-350, -300), Random.Range(300, 350));
                break;
            case 5:
                fuerza = new Vector2(Random.Range(-200, -350), Random.Range(200, 350));
                break;
        }
        // The launch force is applied only once, here.
        GetComponent<Rigidbody2D>().AddForce(fuerza);
        Destroy(gameObject, timeDestroy);
    }

    void OnCollisionEnter2D(Collision2D coll)
    {

        if(coll.gameObject.tag == "Player")
        {
            coll.gameObject.GetComponent<DisparoPlayer>().vida += damage;
            scriptCam.movimiento = true;
            scriptCam.target = coll.gameObject.GetComponent<Transform>();
            Destroy(gameObject);
        }

        // In multiplayer, an Enemy-tagged object's vida is read through DisparoPlayer rather than
        // Enemigo.
        if (!scriptTurn.Multijugador)
        {
            if (coll.gameObject.tag == "Enemy")
            {
                coll.gameObject.GetComponent<Enemigo>().vida += damage;
                scriptCam.movimiento = true;
                scriptCam.target = coll.gameObject.GetComponent<Transform>();
                Destroy(gameObject);
            }
        }
        else
        {
            if(coll.gameObject.tag == "Enemy")
            {
                coll.gameObject.GetComponent<DisparoPlayer>().vida += damage;
                scriptCam.movimiento = true;
                scriptCam.target = coll.gameObject.GetComponent<Transform>();
                Destroy(gameObject);

            }
        }
    }
}
