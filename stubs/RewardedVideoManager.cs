// Stand-in for the rewarded video ad service; EndVideo plays the viewer's part.
using System;

public class RewardedVideoManager
{
    public bool videosAvailable = true;
    public event Action videoCompleted;
    public event Action videoError;

    public bool ShowVideo() => videosAvailable;
    public void EndVideo(bool watched) => (watched ? videoCompleted : videoError)?.Invoke();
}
