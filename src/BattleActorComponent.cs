using UnityEngine;

/// <summary>
/// Base of the battle actors (units, eggs, buildings): the actor id that Lua and
/// ActorIdentifyMgr use, the names of the alert and attack collider children, and the range
/// callbacks that Lua sets (self actor id, other actor id).
/// </summary>
public class BattleActorComponent : MonoBehaviour
{
    public delegate void OnTriggerEvent(int selfActorId, int otherActorId);

    public int actorId = 0;

    public string AlertColliderName = "alert_box";
    public string AttackColliderName = "attack_box";

    public OnTriggerEvent onEnterAlertCollision = null;
    public OnTriggerEvent onEnterAttackCollision = null;
    public OnTriggerEvent onExitAlertCollision = null;
    public OnTriggerEvent onExitAttackCollision = null;

    public int GetActorID()
    {
        return actorId;
    }
}
