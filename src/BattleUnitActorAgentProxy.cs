/*
 * Moves a unit with a NavMeshAgent on this object while a separate model transform follows it
 * visually. While moving, Update eases the model toward the agent's object. After a stop, a
 * crowding-out request makes the model turn toward that position and then slide onto it.
 * SoldierType changes behaviour: type 1 gets no obstacle avoidance and keeps its acceleration in
 * FollowTarget, and only type 3 stands as a NavMeshObstacle when stopped or checks for stopped
 * type 3 units ahead. The model must be assigned, for example by SetModelTarget, before StopMove
 * or IsCrowdingOut run.
 */
using UnityEngine;
public class BattleUnitActorAgentProxy:MonoBehaviour
{
    /// <summary>
    /// A squared distance of 0.25 means the threshold is 0.5 units.
    /// </summary>
    const float crowingSqrDistance = 0.25f;
    public Transform model;
    public NavMeshAgent agent;
    public NavMeshObstacle obstacle;
    public bool isMove = false;
    bool isCrowdingOut = false;
    public int SoldierType;
    LayerMask layermask;
    public float SearchRadius = 3f;
    public float SearchAngle = 60f;
    Transform cachedTransform;
    void Awake()
    {
        agent =this.gameObject.AddComponent<NavMeshAgent>();
        obstacle =this.gameObject.AddComponent<NavMeshObstacle>();
        // The mask holds only this unit's own layer, so the obstacle raycasts see only objects on
        // that layer.
        layermask = 1 << this.gameObject.layer;
        cachedTransform = this.transform;
    }
    private void Update()
    {
        if (isMove)
        {
            // The model closes a fraction deltaTime * 2 of the gap each frame, about 3% at 60 fps.
            // Rotation uses a factor of 8, so the model turns faster than it moves.
            model.position =Vector3.Lerp(model.position, cachedTransform.position, Time.deltaTime * 2);
            model.rotation = Quaternion.Lerp(model.rotation, cachedTransform.rotation, Time.deltaTime * 8);
        }
        else if(isCrowdingOut)
        {
            var dir = cachedTransform.position - model.position;
            model.rotation = Quaternion.Lerp(model.rotation,Quaternion.LookRotation(dir), Time.deltaTime * 2);
            // The model slides only once it faces within 2 degrees of the agent position, so it
            // turns in place first.
            if (Vector3.Angle(model.forward, dir) < 2f)
                model.position =Vector3.Lerp(model.position, cachedTransform.position, Time.deltaTime);
            // Crowding out ends once the model is within 0.5 units of the agent position.
            if (dir.sqrMagnitude < crowingSqrDistance)
                isCrowdingOut = false;
        }
    }
    public void StopMove()
    {
        if (agent.enabled)
            agent.Stop();
        if (SoldierType != 1)
        {
            agent.obstacleAvoidanceType = ObstacleAvoidanceType.MedQualityObstacleAvoidance;
        }
        else
            agent.obstacleAvoidanceType = ObstacleAvoidanceType.NoObstacleAvoidance;
        // The agent's object jumps back to where the model shows the unit, giving up any lead the
        // agent had built up.
        cachedTransform.position = model.position;
        // A stopped type 3 unit becomes an obstacle. SetDestination turns the obstacle off again.
        if (SoldierType == 3)
            obstacle.enabled = true;
        // With the agent disabled, IsArrivingDestination reports true.
        agent.enabled = false;
        isMove = false;
    }
    public void SetAgentAcceleration(float acceleration)
    {
        agent.acceleration = acceleration;
    }
       
    public void SetSpeed(float speed)
    {
        agent.speed = speed;
    }
    public void SetAgentEnabled(bool enable)
    {
        agent.enabled = enable;
    }
    public bool IsArrivingDestination(float tolerance)
    {
        // A disabled agent, as after StopMove, counts as already arrived.
        if (!agent.enabled)
        {
           return true;
        }
        if (agent.remainingDistance <= tolerance)
        return true;
        return false;
    }
    public void SetAvoidancePriority(int avoidancePriority)
    {
        agent.avoidancePriority = avoidancePriority;
    }
    public bool FollowTarget(Transform targetTransform, float offsetX, float offsetY, float offsetZ, float acceleration)
    {
        // While a path is still being computed, no new destination is issued. The method returns
        // true only when it sends a new destination.
        if (agent.pathPending == false)
        {
            // The offset is in the target's local space, so (0, 0, -2) is a point two units behind
            // the target.
            Vector3 target = targetTransform.TransformPoint(new Vector3(offsetX, offsetY, offsetZ));

            // A new request goes out only when the target point differs from the current
            // destination.
            if (target != agent.destination)
            {
                if (SoldierType != 1)
                {
                    SetAgentAcceleration(acceleration);
                }

                SetDestination(target.x, target.y, target.z);

                return true;
            }
        }

        return false;
    }
    public bool SetDestination(float x, float y, float z)
    {
        // The agent is enabled first, because after StopMove it is disabled.
        agent.enabled = true;
        Vector3 pos = new Vector3(x, y, z);
        if (!agent.SetDestination(pos))
        {
            LogUtil.LogError("_MoveToPosition agent.SetDestination " + pos);
            // On failure, isMove, the obstacle and the crowding state are left as they were.
            return false;
        }
        if (SoldierType != 1)
        {
            agent.obstacleAvoidanceType = ObstacleAvoidanceType.MedQualityObstacleAvoidance;
        }
        else
            agent.obstacleAvoidanceType = ObstacleAvoidanceType.NoObstacleAvoidance;
        
        agent.SetDestination(pos);
        // The obstacle stands only while the unit is stopped.
        obstacle.enabled = false;
        isMove = true;
        // A new move cancels any pending crowding out.
        isCrowdingOut = false;
        return true;
    }
    public void SetModelTarget(Transform target)
    {
        model = target;

        // Puts the agent's object at the model's position and rotation, so the first eased move
        // starts from where the model is.
        cachedTransform.position = target.position;
        cachedTransform.rotation = target.rotation;

        InitTarget();
    }
    void InitTarget()
    {
    }

    public bool IsAcrossingAbstacle()
    {
        if (SoldierType== 3)
        return IsHaveObstacleForwd();
        return false;
    }

    public bool IsHaveObstacleForwd()
    {
        // Casts a fan of three rays: the centre ray is SearchRadius long, and the side rays sit at
        // plus and minus half of SearchAngle (30 degrees by default) with a fixed length of 5.
        Vector3 vForward = cachedTransform.forward;
        Quaternion q = Quaternion.LookRotation(vForward, Vector3.up);
        Quaternion q1 = q * Quaternion.AngleAxis(SearchAngle / 2, Vector3.up);
        Vector3 vForwardRight = q1 * Vector3.forward;
        Quaternion q2 = q * Quaternion.AngleAxis(-SearchAngle / 2, Vector3.up);
        Vector3 vForwardLeft = q2 * Vector3.forward;
        bool d0 = IsHaveObstacle(vForward, SearchRadius);
        bool d1 = IsHaveObstacle(vForwardRight, 5);
        bool d2 = IsHaveObstacle(vForwardLeft, 5);

        // The path counts as blocked only when the centre ray and at least one side ray hit a
        // blocking unit.
        return d0 && (d1 || d2);
    }
    bool IsHaveObstacle(Vector3 dir, float distance)
    {
        RaycastHit hit;
        // Only the first collider on the unit's own layer is tested along each ray.
        if (Physics.Raycast(cachedTransform.position, dir, out hit, distance, layermask.value))
        {
            return IsHaveObstacleForwd(hit);
        }
        return false;
    }

    bool IsHaveObstacleForwd(RaycastHit hitInfo)
    {
        var unitAgent = hitInfo.transform.GetComponent<BattleUnitActorComponent>();
        // Only counts when the hit unit's obstacle is enabled, which happens only for a stopped
        // type 3 unit.
        if (unitAgent != null && (unitAgent.SoldierType == 3) && !unitAgent.agnetProxy.isMove && unitAgent.agnetProxy.obstacle.enabled)
        {
            return true;
        }
        return false;
    }
    
    /// <summary>
    /// Returns true only when the unit is stopped and its model sits more than 0.5 units from the
    /// agent position. While moving, it always returns false.
    /// </summary>
    public  bool IsCrowdingOut()
    {
        if (!isMove)
        {
            var dir = model.position - cachedTransform.position;
            float sqrDistance = dir.sqrMagnitude;
            if (sqrDistance > crowingSqrDistance)
                return true;
            return false;
        }
        return false;
    }

    public void MoveToAgentPosition()
    {
        // The flag acts only while isMove is false, because Update checks the moving branch first.
        isCrowdingOut = true;
    }
}
