using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

/// <summary>
/// Restart reloads the active scene by build index, which resets the level to its loaded state.
/// </summary>
public class LevelButtonManager : MonoBehaviour
{
	public void Restart()
	{
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
	}
}
