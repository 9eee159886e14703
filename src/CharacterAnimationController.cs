/*
 * Plays a clip on the sibling Animation and raises AnimationCompleted once that clip's length has
 * passed, through a delayed Invoke.
 */
using System;
using UnityEngine;

public class CharacterAnimationController : MonoBehaviour
{
    public event Action AnimationCompleted;

    public void Play(string clipName)
    {
        Animation animation = GetComponent<Animation>();
        animation.Play(clipName);
        // Cancelling first makes a replay restart the timer, so only the latest clip's completion
        // fires.
        CancelInvoke("_CompleteAnimation");
        Invoke("_CompleteAnimation", animation[clipName].length);
    }

    private void _CompleteAnimation()
    {
        AnimationCompleted?.Invoke();
    }
}
