/*
 * Keeps one persistent audio source that loops background music and plays short clips requested
 * from anywhere through the static PlaySound. Awake marks the object to survive scene loads. Start
 * loads the clips from Resources, plays an intro clip once, then starts the music loop. PlaySound
 * maps a short key to a clip and ignores unknown keys.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    /// <summary>
    /// Static so PlaySound can reach the clips without an instance; Start fills them in.
    /// </summary>
    public static AudioClip cutiePieSound, launchSound, hitGroundSound, hitSound, bonkSound, backgroundSound, transitionSound,evilLaughSound,sploushSound;

    /// <summary>
    /// PlaySound relies on Start having set this source.
    /// </summary>
    static AudioSource _audioSrc;
    // Start is called before the first frame update
    void Start()
    {
        cutiePieSound = Resources.Load<AudioClip>("Sounds/cutiePie");
        launchSound = Resources.Load<AudioClip>("Sounds/launch");
        hitGroundSound = Resources.Load<AudioClip>("Sounds/death");
        hitSound = Resources.Load<AudioClip>("Sounds/toink");
        bonkSound = Resources.Load<AudioClip>("Sounds/bonk");

        backgroundSound = Resources.Load<AudioClip>("Musics/relaxing");
        transitionSound = Resources.Load<AudioClip>("Sounds/transition");
        evilLaughSound = Resources.Load<AudioClip>("Sounds/evilLaugh");
        sploushSound = Resources.Load<AudioClip>("Sounds/sploush2");
        _audioSrc = GetComponent<AudioSource>();
        _audioSrc.PlayOneShot(cutiePieSound);
        _audioSrc.clip = backgroundSound;
        _audioSrc.loop = true;
        _audioSrc.Play();
    }

    private void Awake() 
    {
        DontDestroyOnLoad(this.transform.gameObject);    
    }

    public static void PlaySound(string clip){
        switch(clip)
        {
            case "launch":
                _audioSrc.PlayOneShot(launchSound);
                break;
            case "hitGround":
                _audioSrc.PlayOneShot(hitGroundSound);
                break;
            // Keys don't match file names: "death" plays the toink clip, while "hitGround" plays
            // the file named death.
            case "death":
                _audioSrc.PlayOneShot(hitSound);
                break;
            case "bonk":
                _audioSrc.PlayOneShot(bonkSound);
                break;
            case "relaxing":
                _audioSrc.PlayOneShot(backgroundSound);
                break;
            case "transition":
                _audioSrc.PlayOneShot(transitionSound);
                break;
            case "evilLaugh":
                _audioSrc.PlayOneShot(evilLaughSound);
                break;
            case "sploush":
                _audioSrc.PlayOneShot(sploushSound);
                break;
            // Any other key plays nothing.
            default:
                return;
        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
