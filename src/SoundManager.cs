using UnityEngine;

/// <summary>
/// Single audio player reached through static calls; clips are loaded by name from Resources.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public static AudioClip arrow, chunk1, chunk2, churchBells, kiss;

    public static SoundManager Instance
    {
        get
        {
            return _instance;
        }
    }

    private static AudioSource audiosrc;
    private static SoundManager _instance;

    private void Awake()
    {
        // A second manager, such as the one the next level brings, destroys itself so the first
        // keeps serving sound.
        if (_instance != null && _instance != this)
        {
            Destroy(gameObject);
            return;
        }
        _instance = this;
        // Kept across scene loads, so a sound played just before a load is not cut off.
        DontDestroyOnLoad(gameObject);
    }

    // Use this for initialization
    void Start ()
    {
        // Names must match files under a Resources folder; a missing file leaves the clip null.
        arrow = Resources.Load<AudioClip>("arrow");
        chunk1 = Resources.Load<AudioClip>("Chunk1");
        chunk2 = Resources.Load<AudioClip>("Chunk2");
        churchBells = Resources.Load<AudioClip>("Church bells");
        kiss = Resources.Load<AudioClip>("Kiss");
    }

    // Update is called once per frame
    void Update () {
		
	}

    public static void PlaySound(string clip)
    {
        // Fetched on every call, so the AudioSource must sit on the same object as the manager.
        audiosrc = Instance.GetComponent<AudioSource>();
        Instance.PlaySoundInstance(clip);
    }

    public void PlaySoundInstance(string clip)
    {
        // Names are case-sensitive; an unknown name plays nothing.
        switch (clip)
        {
            case "arrow":
                audiosrc.PlayOneShot(arrow);
                break;
            case "Chunk1":
                audiosrc.PlayOneShot(chunk1);
                break;
            case "Chunk2":
                audiosrc.PlayOneShot(chunk2);
                break;
            case "Church bells":
                audiosrc.PlayOneShot(churchBells);
                break;
            case "Kiss":
                audiosrc.PlayOneShot(kiss);
                break;
        }
    }
}
