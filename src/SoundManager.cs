using UnityEngine;

public enum Sounds
{
    Fail, Sucess, levelComplete
}

public class SoundManager : MonoBehaviour {
    public AudioSource audioSource;                             // drag a reference to the audiosource object in the editor
    public static SoundManager instance;                   // allows other scripts to call functions from SoundManager.             
    public AudioClip  sucess, fail, levelcomplete;     // drag and drop references to all the sounds used in the editor.

    /// <summary>
    /// The last SoundManager to wake becomes the instance; DontDestroyOnLoad keeps it across scene
    /// loads.
    /// </summary>
    void Awake()
    {
            instance = this;
            DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// PlayOneShot lets clips overlap on the one source; volume scales the clip, 1 meaning full.
    /// </summary>
    public void PlaySound(Sounds clip, float volume = 1f)
    {
        switch (clip)
        {
            case Sounds.Sucess:
                audioSource.PlayOneShot(sucess, volume);
                break;
            case Sounds.Fail:
                audioSource.PlayOneShot(fail, volume);
                break;
            case Sounds.levelComplete:
                audioSource.PlayOneShot(levelcomplete, volume);
                break;
            default:
                break;
        }
    }
}
