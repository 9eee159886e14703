/*
 * Lets the player finish a mission early, either for free when the stored remove-ads flag is true
 * or by watching a rewarded video otherwise. _Init finds the child widgets and picks which action
 * button to show. It reads the mission name from the MISSION_TO_SKIP var, renders that mission,
 * then clears the var. The video path subscribes to RewardedVideoManager events only while a video
 * is requested, and it unsubscribes on completion, on error, on a failed start and in _Cleanup. A
 * wizard animation alternates between talking and idle through AnimationCompleted and delayed
 * Invoke calls.
 */
using UnityEngine;

public class SkipMissionPopup : BasePopup
{
    private UIButton _cancelButton;
    private UIButton _skipButton;
    private UIButton _watchVideoButton;

    private UIDelegateButton _cancelButtonDelegate;
    private UIDelegateButton _skipButtonDelegate;
    private UIDelegateButton _watchVideoDelegate;

    private Mission _missionToSkip;
    private CharacterAnimationController _wizardAnimator;

    protected override void _Init()
    {
        WBTools.AddFontChanger(this.gameObject);

        GameObject wizard = WBTools.FindChildByName(gameObject, "Wizard");
        _wizardAnimator = wizard.GetComponent<CharacterAnimationController>();

        // Subscribed before the first Play, so the end of the first talking clip already starts
        // the idle/talk cycle.
        _wizardAnimator.AnimationCompleted += _HandleWizardAnimationCompleted;
        _StartTalking();

        _cancelButton = WBTools.FindChildByName(gameObject, "CancelButton").GetComponent<UIButton>();
        // The delegate components are added at runtime, and _Cleanup removes each Press handler
        // from them.
        _cancelButtonDelegate = _cancelButton.gameObject.AddComponent<UIDelegateButton>();
        _cancelButtonDelegate.Press += _HandleCancelPressed;

        _skipButton = WBTools.FindChildByName(gameObject, "SkipMissionButton").GetComponent<UIButton>();
        _skipButtonDelegate = _skipButton.gameObject.AddComponent<UIDelegateButton>();
        _skipButtonDelegate.Press += _HandleSkipPressed;

        _watchVideoButton = WBTools.FindChildByName(gameObject, "WatchVideoButton").GetComponent<UIButton>();
        _watchVideoDelegate = _watchVideoButton.gameObject.AddComponent<UIDelegateButton>();
        _watchVideoDelegate.Press += _HandleWatchVideoPressed;

        UILabel descrLabel = WBTools.FindChildByName(gameObject, "Content/DescriptionLabel").GetComponent<UILabel>();

        // A missing var counts as false, so without the flag the popup falls back to the video
        // path.
        bool removeAds = false;
        if(Singleton<VarManager>.Instance.HasVar("wa_iap_remove_ads"))
        {
            removeAds = Singleton<VarManager>.Instance.GetVar<bool>("wa_iap_remove_ads");
        }

        // Only one of the skip and watch-video buttons is left active, and the description text
        // matches that choice.
        if(removeAds)
        {
            _watchVideoButton.gameObject.SetActive(false);
            descrLabel.text = Singleton<LanguageManager>.Instance.GetById("SKIP_MISSION_FREE_DESCRIPTION");
        }
        else
        {
            _skipButton.gameObject.SetActive(false);
            descrLabel.text = Singleton<LanguageManager>.Instance.GetById("SKIP_MISSION_VIDEO_AD_DESCRIPTION");
        }

        UILabel watchVideoLabel = WBTools.FindChildByName(_watchVideoButton.gameObject, "NameLabel").GetComponent<UILabel>();
        // This runs even when the watch button is hidden, so its label always gets text.
        if(!Singleton<RewardedVideoManager>.Instance.videosAvailable)
        {
            _watchVideoButton.isEnabled = false;
            watchVideoLabel.text = Singleton<LanguageManager>.Instance.GetById("SKIP_MISSION_ERROR");
        }
        else
        {
            watchVideoLabel.text = Singleton<LanguageManager>.Instance.GetById("SKIP_MISSION_VIDEO_AD_BUTTON");
        }

        // The name is used twice below, once to find the mission that gets force-finished and once
        // to build the item shown in the popup.
        string mission = Singleton<VarManager>.Instance.GetVar<string>("MISSION_TO_SKIP");
        _missionToSkip = Singleton<MissionManager>.Instance.GetMissionByVarName(mission);

        ActiveMission activeMission = new ActiveMission(mission,"ActiveMission");
        MissionRenderer missionRenderer = WBTools.FindChildByName(this.gameObject, "MissionItem").GetComponent<MissionRenderer>();
        missionRenderer.Init(activeMission);

        // The var is cleared after use, so each stored name feeds only one popup.
        Singleton<VarManager>.Instance.SetVar<string>("MISSION_TO_SKIP", string.Empty);
    }

    public override void SetInitialPosition(float zPosIn)
    {
        // _zPos is stored before the base call. The transform is then set afterwards, so x and y
        // end at zero whatever the base did.
        _zPos = zPosIn;
        base.SetInitialPosition(_zPos);

        this.gameObject.transform.position = new Vector3(0f, 0f, _zPos);
    }

    protected override void _Cleanup()
    {
        base._Cleanup();

        _wizardAnimator.AnimationCompleted -= _HandleWizardAnimationCompleted;

        // Pending delayed calls are cancelled so neither one runs after cleanup.
        CancelInvoke("_StartTalking");
        CancelInvoke("_ShowFailsafe");

        // Removing a handler that was never added leaves a C# event unchanged, so this is harmless
        // when no video was requested.
        Singleton<RewardedVideoManager>.Instance.videoCompleted -= _HandleVideoCompleted;
        Singleton<RewardedVideoManager>.Instance.videoError -= _HandleVideoError;

        if (_cancelButtonDelegate != null)
        {
            _cancelButtonDelegate.Press -= _HandleCancelPressed;
        }

        if(_skipButtonDelegate != null)
        {
            _skipButtonDelegate.Press -= _HandleSkipPressed;
        }

        if(_watchVideoDelegate != null)
        {
            _watchVideoDelegate.Press -= _HandleWatchVideoPressed;
        }
    }

    public override void HandlePopupOpen()
    {
        _HandleCurtainClosed(null);
    }

    private void _StartTalking()
    {
        _wizardAnimator.Play("talking");
    }

    private void _SkipMission()
    {
        Singleton<MissionManager>.Instance.ForceFinishMission(_missionToSkip);
    }

    private void _ShowError()
    {
        // The button is disabled only when no videos remain; otherwise it keeps the enabled state
        // the caller just restored.
        if(!Singleton<RewardedVideoManager>.Instance.videosAvailable)
        {
            _watchVideoButton.isEnabled = false;
            UILabel watchVideoLabel = WBTools.FindChildByName(_watchVideoButton.gameObject, "NameLabel").GetComponent<UILabel>();
            watchVideoLabel.text = Singleton<LanguageManager>.Instance.GetById("SKIP_MISSION_ERROR");
        }
    }

    private void _ShowFailsafe()
    {
        // This runs 3 seconds after a video starts unless a completion or an error cancels it. It
        // does not unsubscribe, so a later completion still skips the mission.
        _watchVideoButton.isEnabled = false;
        UILabel watchVideoLabel = WBTools.FindChildByName(_watchVideoButton.gameObject, "NameLabel").GetComponent<UILabel>();
        watchVideoLabel.text = Singleton<LanguageManager>.Instance.GetById("SKIP_MISSION_ERROR");
    }

    private void _HandleCancelPressed(UIDelegateButton button, object data)
    {
        Singleton<PopupManager>.Instance.ClosePopup(this.gameObject);
    }

    private void _HandleSkipPressed(UIDelegateButton button, object data)
    {
        _SkipMission();
        Singleton<PopupManager>.Instance.ClosePopup(this.gameObject);
    }

    private void _HandleWatchVideoPressed(UIDelegateButton button, object data)
    {
        // Disabled first so repeated presses can't request a second video while one is pending.
        _watchVideoButton.isEnabled = false;

        Singleton<RewardedVideoManager>.Instance.videoCompleted += _HandleVideoCompleted;
        Singleton<RewardedVideoManager>.Instance.videoError += _HandleVideoError;

        // When ShowVideo returns false, every step above is undone before the error text is shown.
        if(!Singleton<RewardedVideoManager>.Instance.ShowVideo())
        {
            _watchVideoButton.isEnabled = true;
            Singleton<RewardedVideoManager>.Instance.videoCompleted -= _HandleVideoCompleted;
            Singleton<RewardedVideoManager>.Instance.videoError -= _HandleVideoError;
            _ShowError();
            return;
        }

        Invoke("_ShowFailsafe", 3f);
    }

    private void _HandleVideoCompleted()
    {
        // Handlers are removed before skipping, so one completed video yields one skip.
        CancelInvoke("_ShowFailsafe");
        Singleton<RewardedVideoManager>.Instance.videoCompleted -= _HandleVideoCompleted;
        Singleton<RewardedVideoManager>.Instance.videoError -= _HandleVideoError;
        _SkipMission();
        Singleton<PopupManager>.Instance.ClosePopup(this.gameObject);
    }

    private void _HandleVideoError()
    {
        CancelInvoke("_ShowFailsafe");
        _watchVideoButton.isEnabled = true;
        Singleton<RewardedVideoManager>.Instance.videoCompleted -= _HandleVideoCompleted;
        Singleton<RewardedVideoManager>.Instance.videoError -= _HandleVideoError;
        _ShowError();
    }

    private void _HandleWizardAnimationCompleted()
    {
        _wizardAnimator.Play("idle");
        // The float overload of Random.Range includes both ends, so talking resumes 1 to 2 seconds
        // after each clip ends.
        Invoke("_StartTalking", UnityEngine.Random.Range(1f, 2f));
    }
}
