/*
 * Gives UI buttons their handlers: one loads the scene named FirstMenu and the other three each
 * open a fixed external web address.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GoBack : MonoBehaviour
{
    //vuelve a la pantalla de antes
    public void GoToFirstMenu()
    {
        // Loading by name only works if this scene is in the build's scene list.
        SceneManager.LoadScene("FirstMenu");
    }

    public void RT_Instagram()
    {
        Application.OpenURL("https://www.instagram.com/artist.one.3d/");
    }

    public void PR_web()
    {
        Application.OpenURL("http://music-studio.example/");
    }

    public void DT_Instagram()
    {
        Application.OpenURL("https://www.instagram.com/developer.two/");
    }
}
