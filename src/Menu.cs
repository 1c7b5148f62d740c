using UnityEngine;
using UnityEngine.UI;
using CoverShooter;

public class Menu : MonoBehaviour {

    public GameObject[] spr;
    /// <summary>
    /// Stays false until EnableAllButtons runs from the delayed Invoke.
    /// </summary>
    private bool enabletimerbuttons;  // buttons are able to click only after the animation is complete
    public Text pgsText;

    void OnEnable()
    {
        // Subscribed on every enable and removed on every disable, so one handler at a time.
        PlayGameServicesHandler.PlayGamesSignInEvent += OnPlayGamesSuccess;
        enabletimerbuttons = false;
        float delay = 0.0f;
        for (int i = 0; i < spr.Length; i++)
        {
            // Each button starts 0.15s after the previous one, so button i begins at i * 0.15s.
            iTween.ScaleFrom(spr[i].gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.5f, "easeType", iTween.EaseType.easeOutElastic, "delay", delay));
            delay += 0.15f;
        }
        // Sync the sign-in label now, since the event only fires on later sign-in changes.
        OnPlayGamesSuccess(PlayGameServicesHandler.Instance.IsSignedIn());
		// The last of the staggered scale-ins starts at 0.15 per button and lasts 0.5s, so with
		// six buttons 1.5s is when all have settled; more buttons would unlock before their
		// animation ends.
		Invoke("EnableAllButtons", 1.5f);
        //punch on Start button
        iTween.PunchPosition(spr[1].gameObject, iTween.Hash("y", 0.1f, "x", 0.8f, "looptype", iTween.LoopType.pingPong, "easeType", iTween.EaseType.linear, "time", 0.4f));
    }

    void Start()
    {
        AdsManager.Instance.SetStatus(ReachedPage.Menu, 0);
    }

    void OnDisable()
    {
        PlayGameServicesHandler.PlayGamesSignInEvent-=OnPlayGamesSuccess;
    }

    void EnableAllButtons()
    {
        enabletimerbuttons = true;
    }

    // When Start is clicked
    public void OnStartClick()
    {

        // Clicks before the unlock are ignored rather than queued.
        if (enabletimerbuttons)
        {
            UIManager.obj.ShowLevels();
           
        }
    }

    // When store is clicked
    public void OnStoreClick()
    {
        if (enabletimerbuttons)
        {
            UIManager.obj.ShowStore();
            
        }
    }

    // when settings is clicked
    public void OnSettingClick()
    {
        if (enabletimerbuttons)
        {
            UIManager.obj.ShowSettings();
        }
    }

    // When Rank is clicked
    public void OnLeaderBoardsClick()
    {
        // Leaderboards, achievements and more games are not gated by the animation lock.
        PlayGameServicesHandler.Instance.ShowLeaderBoard(null);
    }

    // When achievements is clicked
    public void OnAchievementsClick()
    {
        PlayGameServicesHandler.Instance.ShowAcheivements();
    }

    // When cash is clicked
    public void OnCashClick() {
        if (enabletimerbuttons)
        {
            UIManager.obj.ShowCoinPurchases();
           
        }
    }

    // When more games is clicked
    public void OnMoreGamesClick()
    {
        AdsManager.Instance.ShowMoreGames();
    }

    // When G + clicked
    public void OnGPlusClick()
    {

    }

    // When Play on Play Games is clicked
    public void OnPlayGamesClick()
    {
        PlayGameServicesHandler.Instance.PlayGamesButtonClick();
    }

    public void OnPlayGamesSuccess(bool isSignedIn)
    {
        if (isSignedIn)
        {
            pgsText.text = "Sign Out";
        }
        else
        {
            pgsText.text = "Sign In";
        }
    }
}
