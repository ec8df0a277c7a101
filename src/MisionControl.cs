using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
public class MisionControl : MonoBehaviour
{
    public CamMove camara; //llamar al script cammove 
    SAveManager savemanager; //llamar a savemanage
    public int stagenum;  //la primera escena de juego es la segunda en la lista
    public GameObject canvasLoading;
    public AudioSource audio;
    public AudioClip aceleracion;
    // Use this for initialization
    void Start()
    {
        audio = GetComponent<AudioSource>();
        audio.Stop();

        canvasLoading.SetActive(false); //desactivo el canvas 
        savemanager = GameObject.FindGameObjectWithTag("GameController").GetComponent<SAveManager>();
        ColorearBoton(); //color del boton elegido 
        // Buttons are taken in hierarchy order, and that order decides which mission each one
        // opens.
        Button[] botonesnivel = GetComponentsInChildren<Button>();

        // Only the first currentlevel buttons get a name and a click listener, so locked missions
        // do nothing when pressed. There must be at least currentlevel buttons.
        for (int i = 0; i < savemanager.currentlevel; i++)
        { // niveles a los que puedo acceder
            int a = i + 1;
            // The button name holds the mission number, which cargaescena parses back into the
            // mission to load.
            botonesnivel[i].name = "" + a;
            Text numero = botonesnivel[i].GetComponentInChildren<Text>();
            numero.text = "" + a;
            botonesnivel[i].onClick.AddListener(cargaescena);
        }
        // Every button shows its number, locked ones too.
        for (int i = 0; i < botonesnivel.Length; i++)
        { // pongo el numero de mision en cada boton
            int a = i + 1;
            Text numero = botonesnivel[i].GetComponentInChildren<Text>();
            numero.text = "" + a;
        }
    }
    public void cargaescena()
    { // despues de la animacion accedo a la mision seleccionada
        audio.clip = aceleracion;
        audio.Play();
        GameObject go = EventSystem.current.currentSelectedGameObject;
        // Relies on the clicked button being the selected object and on its name being the number
        // set in Start.
        stagenum = int.Parse(go.name);
        camara.animamosCamara = true;
        // The delay lets the camera animation play before the scene load blocks.
        Invoke("AbrirTrasAnimacion", 0.65f);

    }
    public void AbrirTrasAnimacion()
    {
        // For example, mission 3 loads build index 4.
        stagenum = stagenum + 1; //la primera escena de juego es la segunda en la lista.
        canvasLoading.SetActive(true); //activa el canvas
        SceneManager.LoadScene(stagenum); //abre la mision seleccionada
    }
    public void ColorearBoton()
    { //color del boton del personaje seleccionado
        Button[] botonesnivel = GetComponentsInChildren<Button>();
        for (int i = 0; i < savemanager.currentlevel; i++)
        {
            // A color value outside 0 to 4 leaves the unlocked buttons with their default tint.
            switch (savemanager.color)
            {
                case 0:
                    botonesnivel[i].image.color = new Color32(236, 102, 102, 255);
                    break;
                case 1:
                    botonesnivel[i].image.color = new Color32(47, 109, 255, 255);
                    break;
                case 2:
                    botonesnivel[i].image.color = new Color32(111, 199, 112, 255);
                    break;
                case 3:
                    botonesnivel[i].image.color = new Color32(171, 182, 195, 255);
                    break;
                case 4:
                    botonesnivel[i].image.color = new Color32(255, 222, 14, 255);
                    break;
            }
        }
    }

}
