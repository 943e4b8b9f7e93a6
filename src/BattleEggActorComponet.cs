/*
 * Registers the egg with ActorIdentifyMgr and then turns its identification off straight away, so
 * the four IActorIdentify range callbacks are left empty.
 */
using UnityEngine;
public class BattleEggActorComponet : BattleActorComponent, IActorIdentify
{
    public void AddIdentifyRange()
    {
        // Passes identify layer 0 and -1 for both the alert and the attack radius, instead of real
        // ranges.
        ActorIdentifyMgr.Singleton().AddActor (this, this.GetActorID (), this.transform, this.gameObject.layer, 0, -1, -1);
        ActorIdentifyMgr.Singleton().SetActorIndentifyEnable (this.GetActorID (), false);
    }

    public void RemoveIdentifyRange()
    {
        ActorIdentifyMgr.Singleton().RemoveActor (this.GetActorID ());
    }

    public void EnterAlertRange(int actorId)
    {
        
    }

    public void EnterAttackRange(int actorId)
    {
        
    }

    public void ExitAlertRange(int actorId)
    {
        
    }

    public void ExitAttackRange(int actorId)
    {
        
    }
}
