/*
 * Applies the stored sound, music and graphics preferences once, at Start. A stored value of 0,
 * which is also the default for a missing key, enables the sound or music AudioSource and gives
 * the light soft shadows; for Sound and Music any other value disables the source.
 */
using UnityEngine;

public class CheckQualitySettingsOnGamePlay : MonoBehaviour
{
    public static CheckQualitySettingsOnGamePlay instance;
    public Light directionalLight;

    public GameObject soundSource;
    public GameObject musicSource;

    void Start()
    {
        instance = this;
        CheckSettings();
    }

    void CheckSettings()
    {
        if (PlayerPrefs.GetInt("Sound", 0) == 0)
        {
            soundSource.GetComponent<AudioSource>().enabled = true;
        }
        else
        {
            soundSource.GetComponent<AudioSource>().enabled = false;
        }
        if (PlayerPrefs.GetInt("Music", 0) == 0)
        {
            musicSource.GetComponent<AudioSource>().enabled = true;
        }
        else
        {
            musicSource.GetComponent<AudioSource>().enabled = false;
        }

        if (PlayerPrefs.GetInt("Graphics", 0) == 0)
        {
            directionalLight.shadows = LightShadows.Soft;
        }
        else if (PlayerPrefs.GetInt("Graphics", 0) == 1)
        {
            directionalLight.shadows = LightShadows.None;
        }
    }
}
