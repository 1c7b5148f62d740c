/*
 * Settings panel that shows sound as on only when the global listener volume is exactly 1, toggles
 * it between 1 and 0, pops its sprites in at 0.15 s steps and links back to the menu.
 */
using UnityEngine;
using UnityEngine.UI;
public class Settings : MonoBehaviour {

	public Sprite audio_on,audio_off;
	public Image audio_icon;
	public GameObject[] spr;

	void OnEnable(){
		
		if (AudioListener.volume == 1) {
			audio_icon.sprite=audio_on;
		}
		else{
			audio_icon.sprite=audio_off;
		}
		
		float animdelay = 0;
		for (int i=0; i<spr.Length; i++) {
			
			iTween.ScaleFrom(spr[i].gameObject,iTween.Hash("x",0,"y",0,"time",0.5f,"easeType",iTween.EaseType.easeOutElastic,"delay",animdelay));
			
			animdelay += 0.15f;
		}

	}

	public void OnAudioClick(){
		// A volume like 0.5 counts as off, so the click sets it to 1.
		if (AudioListener.volume == 1) {
			AudioListener.volume = 0;
			audio_icon.sprite=audio_off;
		}
		else{
			AudioListener.volume=1;
			audio_icon.sprite=audio_on;
		}
	}

	public void OnHomeClick(){
		UIManager.obj.ShowMenu ();
	}

	public void OnMoreClick(){
		AdsManager.Instance.ShowMoreGames ();
	}
}
