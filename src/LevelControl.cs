/*
 * Any collider that enters this trigger plays the Kiss sound and loads the scene named Level 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelControl : MonoBehaviour
{
    //load next level when triggered
    private void OnTriggerEnter2D(Collider2D collision)
    {
        SoundManager.PlaySound("Kiss");
        SceneManager.LoadScene("Level 1");
    }
}
