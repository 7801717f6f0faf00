using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Quit logs and then asks the application to close. In the Unity editor Application.Quit does
/// nothing, so only the logs appear.
/// </summary>
public class QuitApplication : MonoBehaviour
{
    public void Quit()
    {
        Debug.Log("has quit the game");
        Application.Quit();
        Debug.Log("shut down game");
    }
}
