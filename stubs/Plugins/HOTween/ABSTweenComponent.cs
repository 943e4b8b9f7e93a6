// Stand-in for HOTween's tween base (IHOTweenComponent, ABSTweenComponent): time, loops, delay, direction and callbacks of one tween.
using System;

namespace Holoville.HOTween
{
    public interface IHOTweenComponent
    {
    }
}

namespace Holoville.HOTween.Core
{
    public abstract class ABSTweenComponent : IHOTweenComponent
    {
        internal string id = "";
        internal int intId = -1;
        internal bool autoKillOnComplete = true;
        internal UpdateType updateType;
        internal float timeScale = 1f;
        internal int loops = 1;
        internal LoopType loopType;
        internal float duration;
        internal float delay;
        internal float delayElapsed;
        internal float fullElapsed;
        internal bool isPaused;
        internal bool isReversed;
        internal bool isComplete;
        internal bool destroyed;
        internal bool startupDone;
        internal bool onStartCalled;
        internal TweenCallbackEntry onStart, onUpdate, onPause, onPlay, onRewinded, onStepComplete, onComplete, onPluginOverwritten;

        // Reads the start values (once, when the delay has run out).
        internal abstract void Startup();

        // Sets the tweened values for a position 0..1 inside the loop with the given index.
        internal abstract void Render(float position, int loopIndex);

        internal abstract bool IsLinkedTo(object target);

        // False when the target is gone; the tween is then killed.
        internal abstract bool HasLiveTarget();

        internal bool IsTweening
        {
            get { return !destroyed && !isPaused && !isComplete; }
        }

        internal float FullDuration
        {
            get { return loops < 0 ? float.PositiveInfinity : duration * Math.Max(1, loops); }
        }

        internal static void Fire(TweenCallbackEntry entry, ABSTweenComponent tween)
        {
            if (entry != null)
            {
                entry.Invoke(tween);
            }
        }

        // Advances by one frame's time; returns true when the tween completed and is to be killed.
        internal bool Advance(float deltaTime)
        {
            if (destroyed || isPaused || isComplete && !isReversed)
            {
                return false;
            }
            float dt = deltaTime * timeScale;
            if (!isReversed)
            {
                if (delayElapsed < delay)
                {
                    delayElapsed += dt;
                    if (delayElapsed < delay)
                    {
                        return false;
                    }
                    dt = delayElapsed - delay;
                    delayElapsed = delay;
                }
                EnsureStarted();
                if (!onStartCalled)
                {
                    onStartCalled = true;
                    Fire(onStart, this);
                }
                int loopsBefore = CompletedLoops(fullElapsed);
                fullElapsed = Math.Min(fullElapsed + dt, FullDuration);
                bool done = fullElapsed >= FullDuration;
                int loopsAfter = done ? Math.Max(1, loops) : CompletedLoops(fullElapsed);
                isComplete = done;
                RenderAt(fullElapsed);
                Fire(onUpdate, this);
                for (int i = loopsBefore; i < loopsAfter; i++)
                {
                    Fire(onStepComplete, this);
                }
                if (done)
                {
                    Fire(onComplete, this);
                    return autoKillOnComplete;
                }
                return false;
            }
            EnsureStarted();
            isComplete = false;
            fullElapsed = Math.Max(0f, Math.Min(fullElapsed, FullDuration) - dt);
            RenderAt(fullElapsed);
            Fire(onUpdate, this);
            if (fullElapsed <= 0f)
            {
                isPaused = true;
                Fire(onRewinded, this);
            }
            return false;
        }

        internal void EnsureStarted()
        {
            if (!startupDone)
            {
                startupDone = true;
                Startup();
            }
        }

        private int CompletedLoops(float elapsed)
        {
            return duration <= 0f ? 0 : (int)Math.Floor(elapsed / duration);
        }

        internal void RenderAt(float elapsed)
        {
            if (duration <= 0f)
            {
                Render(isComplete ? 1f : 0f, Math.Max(0, loops - 1));
                return;
            }
            int loopIndex = (int)Math.Floor(elapsed / duration);
            float inLoop = elapsed - loopIndex * duration;
            if (loops >= 0 && loopIndex >= Math.Max(1, loops))
            {
                loopIndex = Math.Max(1, loops) - 1;
                inLoop = duration;
            }
            float position = inLoop / duration;
            if (loopType == LoopType.Yoyo && loopIndex % 2 == 1)
            {
                position = 1f - position;
            }
            Render(position, loopIndex);
        }

        internal void DoPause()
        {
            if (!isPaused)
            {
                isPaused = true;
                Fire(onPause, this);
            }
        }

        internal void DoPlay(bool skipDelay)
        {
            if (skipDelay)
            {
                delayElapsed = delay;
            }
            if (isPaused)
            {
                isPaused = false;
                Fire(onPlay, this);
            }
        }

        internal void DoRewind(bool playDelay, bool fireRewinded)
        {
            fullElapsed = 0f;
            delayElapsed = playDelay ? 0f : delay;
            isComplete = false;
            isReversed = false;
            isPaused = true;
            if (startupDone)
            {
                RenderAt(0f);
            }
            if (fireRewinded)
            {
                Fire(onRewinded, this);
            }
        }

        // Returns true when the completed tween is to be killed.
        internal bool DoComplete()
        {
            if (loops < 0 || destroyed)
            {
                return false;
            }
            EnsureStarted();
            delayElapsed = delay;
            fullElapsed = FullDuration;
            isReversed = false;
            bool wasComplete = isComplete;
            isComplete = true;
            RenderAt(fullElapsed);
            if (!wasComplete)
            {
                Fire(onComplete, this);
            }
            return autoKillOnComplete;
        }
    }
}
