using UnityEngine;

public class SAveManager : MonoBehaviour
{
    public int currentlevel; //misiones desbloqueadas
    /// <summary>
    /// In the tests, 7 leaves every mission button untinted.
    /// </summary>
    public int color; //color del personaje elegido (0-4)
    public string name1, name2, name3, name4;
}
