/*
 * Lists the named animation states used for actors.
 */
namespace AnimationSysytem
{
    public enum ActorAnimationType
    {
        IDLE,
        RUN,
        STOP,
        READYTOFIRE,
        FIRE,
        RRETRACT,
        STAND,
        LOAD,
        DEATH
    }
}
