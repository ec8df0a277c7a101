/*
 * Shows one player's name in a UI Text when the scene starts, choosing which SAveManager name to
 * use from playernum.
 */
using UnityEngine;
using UnityEngine.UI;

public class NamesSkin : MonoBehaviour
{
    SAveManager savemanager;
    public int playernum;

    public Text nametext;


   
    void Awake()
    {
        // This lookup runs in Awake, so the SAveManager is found before Start reads names from it.
        savemanager = GameObject.FindGameObjectWithTag("GameController").GetComponent<SAveManager>();
    }
    // Start is called before the first frame update
    void Start()
    {
        NombresCorrectos();
    }

    public void NombresCorrectos()
    {
        // Player 2 reads name4, 3 reads name2, and 4 reads name3. Any other number leaves the text
        // unchanged.
        switch (playernum)
        {
            case 1:
                nametext.text= savemanager.name1;
                break;

            case 2:
                nametext.text = savemanager.name4;
                break;

            case 3:
                nametext.text = savemanager.name2;
                break;

            case 4:
                nametext.text = savemanager.name3;
                break;
        }
      
    }

    
   
}
