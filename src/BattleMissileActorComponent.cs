/*
 * Moves a missile each frame from a start point toward an end point, either in a straight line or
 * along an arc, raycasting ahead of each step to report the first identified actor in its way.
 * Update does nothing until SetMissileData has stored the path, the callbacks and the layer mask,
 * and has set the start flag. The hit callback receives the missile's own actor ID and then the
 * hit actor's ID. The end callback receives the missile's actor ID when the run finishes.
 */
using UnityEngine;
using System;

public class BattleMissileActorComponent : MonoBehaviour
{
    private Action<int,int> actionOnHitActor = null;
    private Action<int> actionOnRunEnd = null;
    private TrailPathType PathType = TrailPathType.Straight;
    private int actorId = 0;
    private Vector3 StartPosition = Vector3.zero;
    private Vector3 EndPosition = Vector3.zero;
    private float Speed = 1.0f;
    private Vector3 dir = Vector3.zero;
    private float trailAngle = 45f;
    
    private float LifeTime = 0.0f;
    private bool IsStart = false;

    private Transform cachedTransform = null;
    private Ray ray = new Ray();
    private int mask = 0;

    void Start()
    {
        cachedTransform = this.transform;
    }
    
    void Update()
    {
        if (this.IsStart)
        {
            if (this.PathType == TrailPathType.Straight)
            {
                this.MoveStraight();
            }
            else if (this.PathType == TrailPathType.Parabola)
            {
                this.MoveParabola();
            }
        }
    }

    private void RunEnd()
    {
        this.IsStart = false;
        actionOnRunEnd(this.actorId);
    }

    public void SetMissileData (
        int actorId,
        Vector3 StartPos,
        Vector3 EndPos,
        float Speed,
        int PathType,
        int MaxDistance,
        float trailAngle,
        int layerMask,
        Action<int,int>hitAction,
        Action<int>endAction)
    {
        this.actorId = actorId;
        this.StartPosition = StartPos;
        this.trailAngle = trailAngle;

        this.EndPosition = EndPos;
        
        // If the start and end points are equal, the normalized direction is the zero vector and
        // the straight path never moves.
        this.dir = (EndPos - StartPos).normalized;

        this.Speed = Speed;

        this.PathType = (TrailPathType)PathType;
        // Worked example: for a distance of 10 and a speed of 5, a straight path lasts 2 s, or 4 s
        // with MaxDistance 20. A parabola gets 10 / 5 * 1.2 = 2.4 s.
        float distance = Vector3.Distance (StartPos, EndPos);
        if (this.PathType == TrailPathType.Straight) {
            if (MaxDistance == 0) {
                this.LifeTime = distance / this.Speed;
            } else {
                this.LifeTime = MaxDistance / this.Speed;
            }
        } else {
            this.LifeTime = distance / this.Speed * 1.2f;
        }

        actionOnHitActor = hitAction;
        actionOnRunEnd = endAction;

        mask = layerMask;
        this.IsStart = true;
    }

    private void MoveStraight()
    {
        // The straight run ends on the first frame after LifeTime reaches zero, once that frame's
        // step has been made.
        this.LifeTime -= Time.deltaTime;

        ray.origin = cachedTransform.position;
        ray.direction = dir;
        float distance = Time.deltaTime * this.Speed;
        RaycastHit hit;
        // The distance > 0 test skips the raycast on frames where deltaTime is zero. Only
        // colliders on layers in the mask can be hit.
        if (actionOnHitActor != null && distance > 0 && Physics.Raycast (ray, out hit, distance, mask)) 
        {
            int hitActorId = ActorIdentifyMgr.Singleton ().TryGetActorIdByTransform (hit.transform);
            // A hit on a transform with no registered actor ID (0 or less) is ignored, and the
            // missile keeps moving through it.
            if (hitActorId > 0) {
                actionOnHitActor.Invoke (actorId, hitActorId);
                // After reporting a hit, the missile neither moves nor ends on this frame, and
                // IsStart stays true.
                return;
            }
        }

        cachedTransform.position += dir * distance;
        if (this.LifeTime <= 0.0f)
        {
            this.RunEnd();
        }
    }

    private void MoveParabola()
    {
        float totalDistance = Vector3.Distance (StartPosition, EndPosition);

        this.transform.LookAt (this.EndPosition);

        float restDistance = Vector3.Distance (cachedTransform.position, EndPosition);

        // The pitch shrinks with the remaining distance. For a total of 10, a remaining 5 and a
        // trailAngle of 45, it is 22.5 degrees. Min caps the ratio at 1 when the missile is
        // farther away than where it started.
        var curAngle = Mathf.Min(1,restDistance / totalDistance) * trailAngle;

        // A negative X rotation after LookAt tilts the nose upward, so the missile climbs early
        // and flattens out as it closes in.
        cachedTransform.rotation = cachedTransform.rotation * Quaternion.Euler (-curAngle, 0, 0);

        if(restDistance < 0.5f)
        {
            this.RunEnd();
        }

        ray.origin = cachedTransform.position;
        ray.direction = cachedTransform.forward;
        // The step is capped at the straight-line distance still left to the end point.
        float distance = Mathf.Min(Speed * Time.deltaTime, restDistance );
        RaycastHit hit;
        if (actionOnHitActor != null && distance > 0 && Physics.Raycast (ray, out hit,  distance, mask)) 
        {
            int hitActorId = ActorIdentifyMgr.Singleton ().TryGetActorIdByTransform (hit.transform);
            if (hitActorId > 0) {
                actionOnHitActor.Invoke (actorId, hitActorId);
            }
        }

        // Translate works in local space, so the step follows the pitched forward direction.
        // Unlike the straight path, a hit does not stop this step.
        cachedTransform.Translate (Vector3.forward * distance);
    }
}
