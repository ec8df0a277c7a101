/*
 * Drives the scripts the way Unity would: it builds the scene through Escena, steps frames with
 * Host.Frame, simulates clicks and collisions, and prints the state that results. Escena's
 * constructor calls Host.Reset first, so each new Escena drops every object and pending timer left
 * by the previous one. Components get Awake when they are added and Start at the beginning of the
 * next Host.Frame, so a frame runs before the button labels are read. Each frame moves Time.time
 * forward by 0.1 s, which turns the frame counts below into seconds.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// Hace de Unity: monta la escena, avanza frames, pulsa, choca e imprime lo que hacen los scripts.
var e = new Escena();
Host.Frame();
foreach (var b in e.botones)
    Console.WriteLine($"Boton {b.name}: {b.GetComponentInChildren<Text>().text}, {b.image.color}");
// Index 2 is the third mission, and with currentlevel 2 the tests expect that click to change
// nothing, so animamosCamara should print false.
Host.Click(e.botones[2]);
Host.Frame(10);
Console.WriteLine($"Boton bloqueado: animamosCamara {e.camMenu.animamosCamara}");
Host.Click(e.botones[1]);
// Seven frames (0.7 s after the click) is the first count at which the tests see the loading
// canvas active; after six frames it is still off.
Host.Frame(7);
Console.WriteLine($"Mision 2: suena {e.menu.audio.clip.name}, camara en {e.camMenu.transform.position}, carga {e.canvas.activeSelf}");

// Host.Remove takes destroyed objects out of Host.objects, so membership in that list shows
// whether a scheduled Destroy has run yet.
string Estado(GameObject g) => Host.objects.Contains(g) ? "sigue" : "destruida";
foreach (var blanco in new[] { e.jugador, e.enemigo, e.jugador2 })
{
    // Only jugador2, the Enemy-tagged object that carries a DisparoPlayer, is hit with
    // Multijugador true, which matches the mode the tests use for each target.
    e.turnos.Multijugador = blanco == e.jugador2;
    var m = e.Metralla();
    Host.Collide(m.gameObject, blanco);
    // Collide sends OnCollisionEnter2D at once, but a Destroy queued with a delay of 0 only runs
    // inside the next Frame, after Time.time has advanced.
    Host.Frame();
    // Jugador and jugador2 carry DisparoPlayer, so the null check falls through to Enemigo only
    // for enemigo.
    var vida = blanco.GetComponent<DisparoPlayer>()?.vida ?? blanco.GetComponent<Enemigo>().vida;
    Console.WriteLine($"Metralla {m.GetComponent<Rigidbody2D>().force} cura a {blanco.name} (Multijugador {e.turnos.Multijugador}): vida {vida}, camara sigue a {e.camJuego.target.name} en {e.camJuego.transform.position}, {Estado(m.gameObject)}");
}
var sola = e.Metralla();
// The tests see an untouched Metralla still present after 39 frames and gone after 41.
Host.Frame(41);
Console.WriteLine($"Metralla sin blanco tras 4.1 s: {Estado(sola.gameObject)}");

// Slot 5 lies outside 1 to 4, and the tests expect its text to stay null.
foreach (var t in e.nombres)
    Console.WriteLine($"Etiqueta {t.GetComponent<NamesSkin>().playernum}: {t.text}");
foreach (var b in e.creditos)
    Host.Click(b);

// La escena que Unity tendria montada, con lo que pondria el inspector; la usan tambien los tests.
public class Escena
{
    public MisionControl menu;
    public Button[] botones = new Button[3], creditos = new Button[4];
    public CamMove camMenu;
    public CamaraSeguimiento camJuego;
    public SistemaTurnos turnos;
    public GameObject canvas, jugador, enemigo, jugador2;
    public Text[] nombres = new Text[5];

    /// <summary>
    /// nivel is stored as currentlevel and color as SAveManager.color; one test passes color 7,
    /// outside 0 to 4, and expects no button to be tinted.
    /// </summary>
    public Escena(int nivel = 2, int color = 1)
    {
        Host.Reset();
        var save = Objeto("Save", null, "GameController").AddComponent<SAveManager>();
        save.currentlevel = nivel;
        save.color = color;
        save.name1 = "Ana"; save.name2 = "Beto"; save.name3 = "Cris"; save.name4 = "Dani";
        // The EventSystem constructor sets EventSystem.current, which Host.Click writes to, so it
        // must exist before any click.
        Objeto("EventSystem").AddComponent<EventSystem>();

        menu = Objeto("Menu").AddComponent<MisionControl>();
        menu.gameObject.AddComponent<AudioSource>();
        menu.aceleracion = new AudioClip { name = "aceleracion" };
        // The same CamMove is handed to the menu and kept as camMenu, so its animamosCamara flag
        // can be read here.
        menu.camara = camMenu = Objeto("CamaraMenu").AddComponent<CamMove>();
        menu.canvasLoading = canvas = Objeto("Cargando");
        for (int i = 0; i < 3; i++)
        {
            botones[i] = Objeto("Boton", menu.transform).AddComponent<Button>();
            botones[i].gameObject.AddComponent<Image>();
            // The Text sits on a child object, so a button finds it only through
            // transform.children in GetComponentInChildren.
            Objeto("Texto", botones[i].transform).AddComponent<Text>();
        }

        camJuego = Objeto("Camara", null, "MainCamera").AddComponent<CamaraSeguimiento>();
        turnos = Objeto("Turnos", null, "turnos").AddComponent<SistemaTurnos>();
        jugador = Objeto("Jugador", null, "Player").AddComponent<DisparoPlayer>().gameObject;
        // The tests expect camJuego to end up at exactly (3, 1, 0) after jugador is healed.
        jugador.transform.position = new Vector3(3, 1, 0);
        enemigo = Objeto("Enemigo", null, "Enemy").AddComponent<Enemigo>().gameObject;
        jugador2 = Objeto("Jugador2", null, "Enemy").AddComponent<DisparoPlayer>().gameObject;

        for (int i = 0; i < 5; i++)
        { // el hueco 5 queda fuera de 1-4
            var skin = Objeto("Nombre").AddComponent<NamesSkin>();
            skin.playernum = i + 1;
            skin.nametext = nombres[i] = skin.gameObject.AddComponent<Text>();
        }

        var creditosPantalla = Objeto("Creditos").AddComponent<GoBack>();
        // The array order fixes the credit buttons: index 0 loads the first menu and indexes 1 to
        // 3 open the links.
        Action[] acciones = { creditosPantalla.GoToFirstMenu, creditosPantalla.RT_Instagram, creditosPantalla.PR_web, creditosPantalla.DT_Instagram };
        for (int i = 0; i < 4; i++)
        {
            creditos[i] = Objeto("BotonCreditos").AddComponent<Button>();
            creditos[i].onClick.AddListener(acciones[i]);
        }
    }

    public MetrallaSanacion Metralla()
    {
        // The Rigidbody2D is added first, so it is already present when AddComponent sends
        // MetrallaSanacion its Awake; the tests read its force without running a frame.
        return Objeto("Metralla").AddComponent<Rigidbody2D>().gameObject.AddComponent<MetrallaSanacion>();
    }

    static GameObject Objeto(string nombre, Transform padre = null, string tag = null)
    {
        var g = new GameObject(nombre) { tag = tag };
        // With no padre the object stays at the root, where GetComponentsInChildren of the buttons
        // never reaches it.
        if (padre != null) g.transform.SetParent(padre);
        return g;
    }
}
