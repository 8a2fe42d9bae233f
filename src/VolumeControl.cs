/*
 * Ties three optional sliders to this object's AudioSource volume, the global AudioListener volume
 * and SmoothMouseLook.smoothSpeed, storing each in PlayerPrefs. Start loads saved values (defaults
 * 1, 1 and 0.5) into the targets and sliders. Update then pushes each present slider's value back
 * every frame, rewriting PlayerPrefs each time.
 */
using UnityEngine;
using UnityEngine.UI;
public class VolumeControl : MonoBehaviour
{
    public Slider slider;
    public Slider soundSlider;
    public Slider sensitivity;

    // Use this for initialization
    void Start()
    {
        // Needs an AudioSource on this GameObject; playback starts even when no music slider is
        // assigned.
        GetComponent<AudioSource>().Play();
        if (slider)
        {
            GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("CurVol", 1.0f);
            slider.value = GetComponent<AudioSource>().volume;
        }
        else
        {
            Debug.Log("No Slider Dectected");
        }
        if (soundSlider)
        {
            AudioListener.volume = PlayerPrefs.GetFloat("Sound", 1.0f);
            soundSlider.value = AudioListener.volume;
        }
        if (sensitivity)
        {
            SmoothMouseLook.smoothSpeed = PlayerPrefs.GetFloat("Sensitivity", 0.5f);
            sensitivity.value = SmoothMouseLook.smoothSpeed;
        }
    }
    void Update()
    {
        // Runs every frame, so while a slider exists it overwrites any value set elsewhere.
        if (slider)
        {
            VolumControl(slider.value);
        }
        if (soundSlider)
        {
            SoundControl(soundSlider.value);
        }
        if (sensitivity)
        {
           SensitivityControl(sensitivity.value);
        }
    }
    public void VolumControl(float volumControl)
    {
        GetComponent<AudioSource>().volume = volumControl;
        PlayerPrefs.SetFloat("CurVol", volumControl);
    }
    public void SoundControl(float SoundControl)
    {
        AudioListener.volume = SoundControl;
        PlayerPrefs.SetFloat("Sound", SoundControl);
    }
    public void SensitivityControl(float SensitivityControl)
    {
        SmoothMouseLook.smoothSpeed = SensitivityControl;
        PlayerPrefs.SetFloat("Sensitivity", SensitivityControl);
    }
    void OnApplicationQuit()
    {
        // Stores the current values again and flushes them to disk, so settings persist after
        // quitting.
        PlayerPrefs.SetFloat("CurVol", GetComponent<AudioSource>().volume);
        PlayerPrefs.Save();
        PlayerPrefs.SetFloat("Sound", AudioListener.volume);
        PlayerPrefs.Save();
        PlayerPrefs.SetFloat("Sensitivity", SmoothMouseLook.smoothSpeed);
        PlayerPrefs.Save();
    }
}
