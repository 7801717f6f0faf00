/*
 * A collectible key whose sprite is tinted by its colour type at start. KeyDoor uses the same
 * colour table, so a key and its door match.
 */
using UnityEngine;

[RequireComponent(typeof(SpriteRenderer))]
public class Key : MonoBehaviour
{
    public enum KeyType
    {
        Pink,
        Green,
        Blue
    }

    [SerializeField] private KeyType keyType;

    public static Color GetKeyColor(KeyType key)
    {
        switch (key)
        {
            // Channels are written on a 0–255 scale and divided by 255f to reach Unity's 0–1
            // range; for example, 240/255 is about 0.94.
            case KeyType.Pink : return new Color(240 / 255f, 20 / 255f, 248 / 255f);
            case KeyType.Green : return new Color(65 / 255f, 224 / 255f, 76 / 255f);
            case KeyType.Blue : return new Color(45 / 255f, 0, 1);
            // Any other value falls back to white.
            default: return new Color(1, 1, 1);
        }
    }

    private void Start()
    {
        GetComponent<SpriteRenderer>().color = GetKeyColor(keyType);
    }

    public KeyType GetKeyType()
    {
        return keyType;
    }
}
