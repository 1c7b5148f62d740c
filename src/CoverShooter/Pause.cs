/*
 * Shows a pause popup that holds GameManager.Paused true while the object is enabled and false
 * once it is disabled, and offers mute, resume, restart and menu buttons.
 */
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace CoverShooter
{
	public class Pause : MonoBehaviour
	{
        public Sprite audio_on, audio_off;
        public Image audio_image;
        public GameObject popup;
        float fixeddeltatime;

        void OnEnable()
        {
            GameManager.Paused = true;
            // Only a volume of exactly 1 shows the on icon; any other level, such as 0.5, shows
            // the off icon.
            if (AudioListener.volume == 1)
            {
                audio_image.sprite = audio_on;
            }
            else
            {
                audio_image.sprite = audio_off;
            }
            // Grows the popup from zero scale; ignoretimescale lets the animation run even if the
            // game's time scale is zero.
            iTween.ScaleFrom(popup, iTween.Hash("x", 0, "y", 0, "time", 0.5f,"ignoretimescale",true));
        }

        void OnDisable()
        {
            GameManager.Paused = false;
        }

        public void OnAudClick()
        {
            // A partial volume, such as 0.5, counts as off, so the click raises it to 1.
            if (AudioListener.volume == 1)
            {
                AudioListener.volume = 0;
                audio_image.sprite = audio_off;
            }
            else
            {
                AudioListener.volume = 1;
                audio_image.sprite = audio_on;
            }
        }

        public void OnCloseClick()
        {
            // Deactivating runs OnDisable, which clears the paused flag.
            this.gameObject.SetActive(false);
        }

        public void OnReplayClick()
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }

        public void OnMGClick()
        {
            SceneManager.LoadScene("Menu");
        }
	}
}
