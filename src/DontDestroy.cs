/*
 * Keeps this object across scene loads, and destroys it if more than one Music-tagged object
 * exists at Awake.
 */
using UnityEngine;

public class DontDestroy : MonoBehaviour
{
    void Awake()
    {

        if (GameObject.FindGameObjectsWithTag("Music").Length > 1)
        {

            Destroy(gameObject);

        }

        DontDestroyOnLoad(gameObject);

    }
}
