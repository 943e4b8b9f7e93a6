using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 战斗单位识别: keeps the battle actors by id with their transform, layer, identify layer mask
/// and alert/attack radii. Each Update (called by Lua once a frame) tells every enabled actor
/// which actors on its identify layers came into or left its alert and attack ranges, and tells
/// the 2D areas (rect and round) which actors came in or went out. Distances are measured on the
/// ground plane (x, z); a negative radius turns that range off. Also answers area queries by
/// layer mask.
/// </summary>
public class ActorIdentifyMgr
{
    class ActorInfo
    {
        public IActorIdentify actor;
        public int actorId;
        public Transform transform;
        public int layer;
        public int identifyLayer;
        public float alertDistance;
        public float attackDistance;
        public bool identifyEnable = true;
        public List<int> alertIds = new List<int>();
        public List<int> attackIds = new List<int>();
    }

    class AreaInfo
    {
        public int areaId;
        public GameObject areaObj;
        public bool isRound;
        public int identifyLayer;
        public Action<int, int> onEnter;
        public Action<int, int> onExit;
        public List<int> insideIds = new List<int>();
    }

    private static ActorIdentifyMgr s_instance = null;

    private List<ActorInfo> m_actors = new List<ActorInfo>();
    private List<AreaInfo> m_areas = new List<AreaInfo>();

    public static ActorIdentifyMgr Singleton()
    {
        if (s_instance == null)
        {
            s_instance = new ActorIdentifyMgr();
        }
        return s_instance;
    }

    /// <summary>
    /// Registers (or registers again, with fresh ranges) an actor. layer is its own object layer;
    /// identifyLayer is the mask of layers it looks for (0: none).
    /// </summary>
    public void AddActor(IActorIdentify actor, int actorId, Transform actorTransform, int layer, int identifyLayer, float alertDistance, float attackDistance)
    {
        RemoveActor(actorId);
        ActorInfo info = new ActorInfo();
        info.actor = actor;
        info.actorId = actorId;
        info.transform = actorTransform;
        info.layer = layer;
        info.identifyLayer = identifyLayer;
        info.alertDistance = alertDistance;
        info.attackDistance = attackDistance;
        m_actors.Add(info);
    }

    /// <summary>
    /// The actors that had it in range get their exit calls on the next Update.
    /// </summary>
    public void RemoveActor(int actorId)
    {
        m_actors.RemoveAll(a => a.actorId == actorId);
    }

    public void SetActorAttackDistance(int actorId, float attackDistance)
    {
        foreach (ActorInfo info in m_actors.FindAll(a => a.actorId == actorId))
        {
            info.attackDistance = attackDistance;
        }
    }

    /// <summary>
    /// A disabled actor looks for nothing (on the next Update it gets exit calls for what it had
    /// in range) but is still found by the others and by the queries.
    /// </summary>
    public void SetActorIndentifyEnable(int actorId, bool enable)
    {
        foreach (ActorInfo info in m_actors.FindAll(a => a.actorId == actorId))
        {
            info.identifyEnable = enable;
        }
    }

    /// <summary>
    /// The id of the actor registered with this transform or one of its parents; -1 if none.
    /// </summary>
    public int TryGetActorIdByTransform(Transform target)
    {
        for (Transform t = target; t; t = t.parent)
        {
            ActorInfo info = m_actors.Find(a => a.transform == t);
            if (info != null)
            {
                return info.actorId;
            }
        }
        return -1;
    }

    /// <summary>
    /// Rect area: the object's position, turned with its y rotation, width = scale x along its
    /// right and length = scale z along its forward. Calls onEnter/onExit(areaId, actorId) for
    /// actors on the identifyLayer mask.
    /// </summary>
    public void AddRect2D(GameObject areaObj, int areaId, int identifyLayer, Action<int, int> onEnter, Action<int, int> onExit)
    {
        AddArea(false, areaObj, areaId, identifyLayer, onEnter, onExit);
    }

    public void RemoveRect2D(int areaId)
    {
        m_areas.RemoveAll(a => !a.isRound && a.areaId == areaId);
    }

    /// <summary>
    /// Round area: the object's position, radius = half its larger scale of x and z.
    /// </summary>
    public void AddRound2D(GameObject areaObj, int areaId, int identifyLayer, Action<int, int> onEnter, Action<int, int> onExit)
    {
        AddArea(true, areaObj, areaId, identifyLayer, onEnter, onExit);
    }

    public void RemoveRound2D(int areaId)
    {
        m_areas.RemoveAll(a => a.isRound && a.areaId == areaId);
    }

    private void AddArea(bool isRound, GameObject areaObj, int areaId, int identifyLayer, Action<int, int> onEnter, Action<int, int> onExit)
    {
        m_areas.RemoveAll(a => a.isRound == isRound && a.areaId == areaId);
        AreaInfo area = new AreaInfo();
        area.areaId = areaId;
        area.areaObj = areaObj;
        area.isRound = isRound;
        area.identifyLayer = identifyLayer;
        area.onEnter = onEnter;
        area.onExit = onExit;
        m_areas.Add(area);
    }

    /// <summary>
    /// Forgets every actor and area without calling anyone.
    /// </summary>
    public void Clear()
    {
        m_actors.Clear();
        m_areas.Clear();
    }

    public void Update()
    {
        // Actors and areas whose objects are gone are dropped.
        m_actors.RemoveAll(a => !a.transform);
        m_areas.RemoveAll(a => !a.areaObj);

        // Callbacks may add or remove actors; this frame works on the lists as they are now.
        List<ActorInfo> actors = new List<ActorInfo>(m_actors);
        foreach (ActorInfo info in actors)
        {
            if (!m_actors.Contains(info))
            {
                continue;
            }
            List<int> alertIds = new List<int>();
            List<int> attackIds = new List<int>();
            if (info.identifyEnable)
            {
                foreach (ActorInfo other in actors)
                {
                    if (other == info || !m_actors.Contains(other) || !InLayerMask(other.layer, info.identifyLayer))
                    {
                        continue;
                    }
                    Vector3 d = other.transform.position - info.transform.position;
                    float sqrDistance = PlaneDot(d, d);
                    if (info.alertDistance >= 0.0f && sqrDistance <= info.alertDistance * info.alertDistance)
                    {
                        alertIds.Add(other.actorId);
                    }
                    if (info.attackDistance >= 0.0f && sqrDistance <= info.attackDistance * info.attackDistance)
                    {
                        attackIds.Add(other.actorId);
                    }
                }
            }
            List<int> oldAlertIds = info.alertIds;
            List<int> oldAttackIds = info.attackIds;
            info.alertIds = alertIds;
            info.attackIds = attackIds;

            // Exits before enters, attack inside alert: exit attack, exit alert, enter alert,
            // enter attack.
            Missing(oldAttackIds, attackIds).ForEach(info.actor.ExitAttackRange);
            Missing(oldAlertIds, alertIds).ForEach(info.actor.ExitAlertRange);
            Missing(alertIds, oldAlertIds).ForEach(info.actor.EnterAlertRange);
            Missing(attackIds, oldAttackIds).ForEach(info.actor.EnterAttackRange);
        }

        foreach (AreaInfo area in new List<AreaInfo>(m_areas))
        {
            if (!m_areas.Contains(area))
            {
                continue;
            }
            List<int> insideIds = m_actors.FindAll(a => InLayerMask(a.layer, area.identifyLayer) && IsInArea(area, a.transform.position)).ConvertAll(a => a.actorId);
            List<int> oldInsideIds = area.insideIds;
            area.insideIds = insideIds;
            foreach (int id in Missing(oldInsideIds, insideIds))
            {
                area.onExit?.Invoke(area.areaId, id);
            }
            foreach (int id in Missing(insideIds, oldInsideIds))
            {
                area.onEnter?.Invoke(area.areaId, id);
            }
        }
    }

    /// <summary>
    /// Actors on the layer mask within radius of center (3D distance).
    /// </summary>
    public int[] GetActorListBySphere(Vector3 center, float radius, int layerMask)
    {
        return Find(layerMask, p => (p - center).sqrMagnitude <= radius * radius);
    }

    /// <summary>
    /// Actors on the layer mask within radius of origin (ground plane) and within angle degrees
    /// in all (angle / 2 to each side) of the direction.
    /// </summary>
    public int[] GetActorListBySector(Vector3 origin, Vector3 direction, float radius, float angle, int layerMask)
    {
        Vector3 forward = PlaneDirection(direction);
        return Find(layerMask, p =>
        {
            Vector3 d = p - origin;
            d.y = 0.0f;
            return d.sqrMagnitude <= radius * radius && Vector3.Angle(forward, d) <= angle * 0.5f;
        });
    }

    /// <summary>
    /// Actors on the layer mask in the rectangle that starts at origin and runs length along the
    /// direction, width wide (width / 2 to each side), on the ground plane.
    /// </summary>
    public int[] GetActorListByRect(Vector3 origin, Vector3 direction, float length, float width, int layerMask)
    {
        Vector3 forward = PlaneDirection(direction);
        Vector3 right = new Vector3(forward.z, 0.0f, -forward.x);
        return Find(layerMask, p =>
        {
            float along = PlaneDot(p - origin, forward);
            return along >= 0.0f && along <= length && Mathf.Abs(PlaneDot(p - origin, right)) <= width * 0.5f;
        });
    }

    /// <summary>
    /// The ids of the live actors on the layer mask whose position passes the test.
    /// </summary>
    private int[] Find(int layerMask, Func<Vector3, bool> test)
    {
        return m_actors.FindAll(a => a.transform && InLayerMask(a.layer, layerMask) && test(a.transform.position)).ConvertAll(a => a.actorId).ToArray();
    }

    private bool IsInArea(AreaInfo area, Vector3 position)
    {
        Transform t = area.areaObj.transform;
        Vector3 scale = t.lossyScale;
        Vector3 d = position - t.position;
        if (area.isRound)
        {
            float radius = Mathf.Max(Mathf.Abs(scale.x), Mathf.Abs(scale.z)) * 0.5f;
            return PlaneDot(d, d) <= radius * radius;
        }
        float along = PlaneDot(d, PlaneDirection(t.forward));
        float side = PlaneDot(d, PlaneDirection(t.right));
        return Mathf.Abs(along) <= Mathf.Abs(scale.z) * 0.5f && Mathf.Abs(side) <= Mathf.Abs(scale.x) * 0.5f;
    }

    private static bool InLayerMask(int layer, int layerMask)
    {
        return (layerMask & (1 << layer)) != 0;
    }

    private static float PlaneDot(Vector3 a, Vector3 b)
    {
        return a.x * b.x + a.z * b.z;
    }

    /// <summary>
    /// The direction flattened to the ground plane and normalized.
    /// </summary>
    private static Vector3 PlaneDirection(Vector3 direction)
    {
        direction.y = 0.0f;
        return direction.normalized;
    }

    private static List<int> Missing(List<int> from, List<int> inList)
    {
        return from.FindAll(id => !inList.Contains(id));
    }
}
