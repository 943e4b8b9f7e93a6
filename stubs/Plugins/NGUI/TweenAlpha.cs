// Stand-in for NGUI's TweenAlpha: plays like every tweener; no scene sets its ends (both 1), so it changes no alpha.
public class TweenAlpha : UITweener
{
    protected override void OnUpdate(float factor)
    {
    }
}
