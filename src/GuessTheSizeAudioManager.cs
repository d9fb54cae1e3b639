using UnityEngine;

/// <summary>
/// The sounds of the guess big-or-small screen, played one shot at a time on its AudioSource.
/// </summary>
public class GuessTheSizeAudioManager : MonoBehaviour
{
    private static GuessTheSizeAudioManager s_instance;

    public AudioSource audioSource;
    public AudioClip mGuessButtonOgg;//按钮闪烁
    public AudioClip mGuessTouchDownOgg;//点击大小
    public AudioClip mGuessWinOgg;
    public AudioClip mGuessLoseOgg;

    public static GuessTheSizeAudioManager SharedGuessTheSizeAudioManager()
    {
        return s_instance;
    }

    void Awake()
    {
        s_instance = this;
    }

    public void playAudio(AudioClip clip)
    {
        audioSource.PlayOneShot(clip);
    }
}
