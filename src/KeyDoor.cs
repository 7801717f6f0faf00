/*
 * A door tinted with the colour of its key type. KeyHolder calls OpenDoor, which sets the
 * animator's Open bool.
 */
using UnityEngine;

public class KeyDoor : MonoBehaviour
{
    [SerializeField] private Key.KeyType keyType;
    public Animator Animation;

    private void Start()
    {
        GetComponentInChildren<SpriteRenderer>().color = Key.GetKeyColor(keyType);
    }

    public Key.KeyType GetKeyType()
    {
        return keyType;
    }

    public void OpenDoor()
    {
        // The animator is fetched again on each call and replaces whatever was assigned to the
        // public field.
        Animation = GetComponent<Animator>();
        Animation.SetBool("Open",true);
    }
}
