/*
 * Keeps music and effect volumes in static fields shared between scenes. It syncs them with
 * optional sliders and plays the background clip on this object's AudioSource.
 */
using UnityEngine;
using UnityEngine.UI;

public class VoiceController : MonoBehaviour {
  
	public static float fonVolume = 0.5f;
	
    public static float effectVolume = 1;

    public AudioClip fon;
	
    public AudioClip effect;

    public Slider fonSlider;

    public Slider effectSlider;

    public float effect_t;
	
   

    void Start () {
		
        if (fonSlider)  {
            // Sliders start from the stored statics, so a newly loaded scene shows earlier
            // choices.
            fonSlider.value = fonVolume;
		}
        if (effectSlider) {
			effectSlider.value =effectVolume;
		}
        gameObject.GetComponent<AudioSource>().clip = fon;
        gameObject.GetComponent<AudioSource>().Play();
    }

    void Update () {
		
        if (fonSlider) {
            fonVolume = fonSlider.value;
            gameObject.GetComponent<AudioSource>().volume = fonVolume;
        }
        if (effectSlider) {
             // Other scripts read effectVolume when playing one-shot clips, such as the win and
             // lose sounds.
             effectVolume = effectSlider.value;
        }
        effect_t = effectVolume;

       
    }

    public void PlayEffect () {
        AudioSource.PlayClipAtPoint(effect, Camera.main.transform.position, effectVolume);
    }
}
