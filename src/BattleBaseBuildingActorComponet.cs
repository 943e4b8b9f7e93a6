using UnityEngine;

/// <summary>
/// Base building in battle. Like the egg it registers with ActorIdentifyMgr without ranges of its
/// own and with identification off, so it is known by id and transform (queries, missile hits)
/// and looks for nothing itself. A range call made on it is passed to the Lua callbacks that are
/// set.
/// </summary>
public class BattleBaseBuildingActorComponet : BattleActorComponent, IActorIdentify
{
    public void AddIdentifyRange()
    {
        ActorIdentifyMgr.Singleton().AddActor(this, this.GetActorID(), this.transform, this.gameObject.layer, 0, -1, -1);
        ActorIdentifyMgr.Singleton().SetActorIndentifyEnable(this.GetActorID(), false);
    }

    public void RemoveIdentifyRange()
    {
        ActorIdentifyMgr.Singleton().RemoveActor(this.GetActorID());
    }

    public void EnterAlertRange(int actorId)
    {
        onEnterAlertCollision?.Invoke(this.GetActorID(), actorId);
    }

    public void EnterAttackRange(int actorId)
    {
        onEnterAttackCollision?.Invoke(this.GetActorID(), actorId);
    }

    public void ExitAlertRange(int actorId)
    {
        onExitAlertCollision?.Invoke(this.GetActorID(), actorId);
    }

    public void ExitAttackRange(int actorId)
    {
        onExitAttackCollision?.Invoke(this.GetActorID(), actorId);
    }
}
