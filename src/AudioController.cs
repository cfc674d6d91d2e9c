/*
 * Turns linear slider values into decibel levels on three exposed AudioMixer parameters, with one
 * method per channel.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
public class AudioController : MonoBehaviour
{
    [SerializeField] AudioMixer myMixer;

    public void SetMusicVolume(float sliderValue)
    {
        // The formula 20·log10 maps a slider value of 1 to 0 dB and 0.1 to -20 dB.
        float volume = Mathf.Log10(sliderValue) * 20;
        myMixer.SetFloat("mixerMusic", volume);
    }

    public void SetMasterVolume(float sliderValue)
    {
        float volume = Mathf.Log10(sliderValue) * 20;
        myMixer.SetFloat("mixerMaster", volume);
    }

    public void SetSfxVolume(float sliderValue)
    {
        float volume = Mathf.Log10(sliderValue) * 20;
        myMixer.SetFloat("mixerSfx", volume);
    }
}
