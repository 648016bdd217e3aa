/*
 * Plays each clip on a new GameObject named after the sound, carrying its own SoundManager and
 * AudioSource. Those instances destroy their object in Update once playback stops or SOUND_ABLE is
 * off. stopSound and isSoundPlaying look sounds up by name with GameObject.Find. Static fields
 * remember the last looping request so rePlaySound can start it again.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
	public static bool SOUND_ABLE=true;
	public static AudioClip CUR_LOOP_AUDIOCLIP;
	public static string CUR_LOOP_AUDIO_NAME;
	public static bool CUR_LOOP_AUDIO_DONT_DESTROY;
    // Use this for initialization
    void Start()
    {
                 

    }
    // Update is called once per frame
    void Update()
    {
		AudioSource audioS = (AudioSource)this.GetComponent ("AudioSource");

		if(audioS != null && !audioS.isPlaying){
				Destroy(this.gameObject);
		}

		if(!SOUND_ABLE && audioS.isPlaying){
			Destroy(this.gameObject);
		}
		
    }

    public static  void playSound(string name,AudioClip ac,bool loop,bool dontDestroyOnLoad)
    {			
		//循環播放的audio　要重新播
		if(loop){
			// The loop is recorded before the SOUND_ABLE check, so a loop requested while muted
			// can be started later by rePlaySound.
			CUR_LOOP_AUDIO_NAME = name;
			CUR_LOOP_AUDIOCLIP=ac;
			CUR_LOOP_AUDIO_DONT_DESTROY=dontDestroyOnLoad;
		}

		if(!SOUND_ABLE){
			return;
		}

		// A looping sound whose name is already present is not started twice; one-shot sounds may
		// overlap.
		if(isSoundPlaying(name) && loop){
			return;
		}

		Debug.Log("soundManager~~playsound : "+name);

		GameObject soundObj = new GameObject(name);

		
        if (dontDestroyOnLoad)
        {
            DontDestroyOnLoad(soundObj);
        }
       
        soundObj.AddComponent("SoundManager"); 

        AudioSource audio = ((AudioSource)soundObj.AddComponent("AudioSource")); 
        audio.clip = ac;
        audio.loop = loop; 
        audio.Play();  
    }
    public static void stopSound(string soundName)
    {
		if(soundName == CUR_LOOP_AUDIO_NAME){
			CUR_LOOP_AUDIOCLIP=null;
			CUR_LOOP_AUDIO_NAME = string.Empty;
		}
	
        // Find returns a single object, so only one of several same-named sounds is removed.
        GameObject soundObj = GameObject.Find(soundName);
        Destroy(soundObj);
    }
    public static bool isSoundPlaying(string soundName){
        GameObject soundObj = GameObject.Find(soundName);
        if(soundObj != null){
            return true;
        }
        return false;
    }

	public static void rePlaySound(){
		if(CUR_LOOP_AUDIOCLIP!=null){
			playSound(CUR_LOOP_AUDIO_NAME,CUR_LOOP_AUDIOCLIP,true,CUR_LOOP_AUDIO_DONT_DESTROY);
		}
	}  
}
