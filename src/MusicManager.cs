/*
 * Keeps two on/off settings, "SoundOn" and "MusicOn", as "True"/"False" strings in PlayerPrefs and
 * turns them into audio and UI state. Start normalizes both keys. Update reads them every frame to
 * swap the on/off icons, enable or disable every AudioListener, and play or pause this object's
 * AudioSource. The two public toggles only flip the stored string and the icons, so any audio
 * change they cause takes effect on the next Update.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour
{
    public GameObject SoundOn;
    public GameObject SoundOff;
    public GameObject MusicOn;
    public GameObject MusicOff;


    // Start is called before the first frame update
    void Start()
    {

        // Music always starts here; if "MusicOn" is "False", the first Update pauses it again.
        GetComponent<AudioSource>().Play();

       // Anything other than exactly "False", including a key never set, is rewritten as "True". A
       // first launch therefore starts with the setting on, and Update always finds one of its two
       // values.
       if (PlayerPrefs.GetString("MusicOn") == "False")
        {
           
            PlayerPrefs.SetString("MusicOn", "False");
            PlayerPrefs.Save();
        }
        else
        {
            
            PlayerPrefs.SetString("MusicOn", "True");
            PlayerPrefs.Save();
        }

       if (PlayerPrefs.GetString("SoundOn") == "False")
        {
           
            PlayerPrefs.SetString("SoundOn", "False");
            PlayerPrefs.Save();
        }

        else
        {
            
            PlayerPrefs.SetString("SoundOn", "True");
            PlayerPrefs.Save();
        }

      
    }

    // Update is called once per frame
    void Update()
    {
        if (PlayerPrefs.GetString("SoundOn") == "True")
        {
           
            SoundOn.gameObject.SetActive(true);
            SoundOff.gameObject.SetActive(false);
            
            // Disabling the listeners, not each source, silences all sound at once. This repeats
            // every frame, so listeners on objects that become active later follow the setting
            // too.
            foreach (AudioListener audioObj in FindObjectsOfType<AudioListener>())
            {

                audioObj.enabled = true;
            }

        }

        else if (PlayerPrefs.GetString("SoundOn") == "False")
        {
            SoundOn.gameObject.SetActive(false);
            SoundOff.gameObject.SetActive(true);

            foreach (AudioListener audioObj in FindObjectsOfType<AudioListener>())
            {

                audioObj.enabled = false;
            }


        }


        if (PlayerPrefs.GetString("MusicOn") == "True")
        {
           
            MusicOn.gameObject.SetActive(true);
            MusicOff.gameObject.SetActive(false);
           
            if (!GetComponent<AudioSource>().isPlaying)
                GetComponent<AudioSource>().Play();
           
        }

        else if (PlayerPrefs.GetString("MusicOn") == "False")
        {
            MusicOn.gameObject.SetActive(false);
            MusicOff.gameObject.SetActive(true);

            if (GetComponent<AudioSource>().isPlaying)
                GetComponent<AudioSource>().Pause();
        }
    }

    public void SoundOnOff()
    {
        // The else if matters here: with two plain ifs, the first branch's write of "False" would
        // make the second test pass and switch the setting straight back.
        if (PlayerPrefs.GetString("SoundOn") == "True")
        {
            SoundOn.gameObject.SetActive(false);
            SoundOff.gameObject.SetActive(true);
            
            PlayerPrefs.SetString("SoundOn", "False");

            PlayerPrefs.Save();
        }

        else if (PlayerPrefs.GetString("SoundOn") == "False")
        {
            SoundOn.gameObject.SetActive(true);
            SoundOff.gameObject.SetActive(false);
            
            PlayerPrefs.SetString("SoundOn", "True");
            PlayerPrefs.Save();
        }
    }


    public void MusicOnOff()
    {
        if (PlayerPrefs.GetString("MusicOn") == "True")
        {
            MusicOn.gameObject.SetActive(false);
            MusicOff.gameObject.SetActive(true);

            PlayerPrefs.SetString("MusicOn", "False");
            PlayerPrefs.Save();
        }

        else if (PlayerPrefs.GetString("MusicOn") == "False")
        {
            MusicOn.gameObject.SetActive(true);
            MusicOff.gameObject.SetActive(false);
            PlayerPrefs.SetString("MusicOn", "True");
            PlayerPrefs.Save();
        }
    }
}
