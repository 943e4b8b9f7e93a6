namespace AnimationSysytem
{
    /// <summary>
    /// One clip of a BattleActorAnimationState: the clip name, whether it plays on the turret
    /// ("paota") Animation instead of the body's, and how long it lasts in seconds (0 or less: it
    /// holds until the state changes).
    /// </summary>
    public class UnitAnimationClip
    {
        public string clipName;
        public bool isPaoTa;
        public float duration;

        public UnitAnimationClip(string clipName, bool isPaoTa, float duration)
        {
            this.clipName = clipName;
            this.isPaoTa = isPaoTa;
            this.duration = duration;
        }
    }
}
