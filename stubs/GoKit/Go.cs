// Stand-in for the GoKit tween library: only what the scripts call.
// Go.to starts a tween at once; the engine advances it each frame through a ticker.
using System.Collections;
using UnityEngine;

public static class Go
{
    public static GoTween to(Transform target, float duration, GoTweenConfig config)
    {
        return new GoTween(target, duration, config);
    }
}

public class GoTween
{
    private readonly Transform target;
    private readonly float duration;
    private readonly GoEaseType easeType;
    private readonly System.Action<float>[] appliers;
    private float elapsed;
    private bool done;

    internal GoTween(Transform target, float duration, GoTweenConfig config)
    {
        this.target = target;
        this.duration = duration;
        easeType = config.easeType;
        if (target == null)
        {
            done = true;
            appliers = new System.Action<float>[0];
            return;
        }
        // Each property reads its start value now and hands back how to set it at an eased time.
        appliers = config.properties.ConvertAll(p => p(target)).ToArray();
        Engine.AddTicker(Tick);
    }

    private bool Tick()
    {
        if (done)
            return false;
        if (target == null)
        {
            // The transform was destroyed: the tween stops where it is.
            done = true;
            return false;
        }
        elapsed += Time.deltaTime;
        // (A hair of slack so float sums of frame steps end on the frame they should.)
        bool end = elapsed >= duration - 1e-5f;
        // At the end the exact end values are set (1 rather than the eased 1).
        float t = end ? 1f : GoEase.Apply(easeType, elapsed / duration);
        foreach (var apply in appliers)
            apply(t);
        done = end;
        return !done;
    }

    // Ends when the tween does, for yield return StartCoroutine(tween.waitForCompletion()).
    public IEnumerator waitForCompletion()
    {
        while (!done)
            yield return null;
    }
}
