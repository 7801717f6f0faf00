/*
 * Collects the keys its object touches and spends them on doors of the same colour. A touched Key
 * is added to the list and its object destroyed. A touched KeyDoor opens only if a matching key is
 * held, and that key is used up.
 */
using System.Collections.Generic;
using UnityEngine;

public class KeyHolder : MonoBehaviour
{
    /// <summary>
    /// This is a list, not a set, so two pink keys are stored twice and can open two pink doors.
    /// </summary>
    private List<Key.KeyType> keyList;

    private void Awake()
    {
        keyList = new List<Key.KeyType>();
    }

    public void AddKey(Key.KeyType keyType)
    {
        keyList.Add(keyType);
    }

    public void RemoveKey(Key.KeyType keyType)
    {
        // Remove takes out only the first matching entry.
        keyList.Remove(keyType);
    }

    public bool HasKey(Key.KeyType keyType)
    {
        return keyList.Contains(keyType);
    }

    private void OnTriggerEnter2D(Collider2D collider)
    {
        Key key = collider.GetComponent<Key>();
        if (key != null)
        {
            AddKey(key.GetKeyType());
            Destroy(key.gameObject);
        }

        KeyDoor keyDoor = collider.GetComponent<KeyDoor>();
        if (keyDoor != null)
        {
            // Without a matching key the door stays shut and the list is left as it is.
            if (HasKey(keyDoor.GetKeyType()))
            {
                RemoveKey(keyDoor.GetKeyType());
                keyDoor.OpenDoor();
            }
        }
    }
}
