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

    private Dictionary<int, ActorInfo> m_actors = new Dictionary<int, ActorInfo>();
    private List<ActorInfo> m_actorList = new List<ActorInfo>();
    private Dictionary<int, AreaInfo> m_rectAreas = new Dictionary<int, AreaInfo>();
    private Dictionary<int, AreaInfo> m_roundAreas = new Dictionary<int, AreaInfo>();
    private List<AreaInfo> m_areaList = new List<AreaInfo>();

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
        if (actor == null)
        {
            LogUtil.LogError("ActorIdentifyMgr.AddActor: no actor for id " + actorId);
            return;
        }
        RemoveActor(actorId);
        ActorInfo info = new ActorInfo();
        info.actor = actor;
        info.actorId = actorId;
        info.transform = actorTransform;
        info.layer = layer;
        info.identifyLayer = identifyLayer;
        info.alertDistance = alertDistance;
        info.attackDistance = attackDistance;
        m_actors.Add(actorId, info);
        m_actorList.Add(info);
    }

    /// <summary>
    /// The actors that had it in range get their exit calls on the next Update.
    /// </summary>
    public void RemoveActor(int actorId)
    {
        ActorInfo info = null;
        if (m_actors.TryGetValue(actorId, out info))
        {
            m_actors.Remove(actorId);
            m_actorList.Remove(info);
        }
    }

    public void SetActorAttackDistance(int actorId, float attackDistance)
    {
        ActorInfo info = null;
        if (m_actors.TryGetValue(actorId, out info))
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
        ActorInfo info = null;
        if (m_actors.TryGetValue(actorId, out info))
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
            for (int i = 0; i < m_actorList.Count; i++)
            {
                if (m_actorList[i].transform == t)
                {
                    return m_actorList[i].actorId;
                }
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
        AddArea(m_rectAreas, false, areaObj, areaId, identifyLayer, onEnter, onExit);
    }

    public void RemoveRect2D(int areaId)
    {
        RemoveArea(m_rectAreas, areaId);
    }

    /// <summary>
    /// Round area: the object's position, radius = half its larger scale of x and z.
    /// </summary>
    public void AddRound2D(GameObject areaObj, int areaId, int identifyLayer, Action<int, int> onEnter, Action<int, int> onExit)
    {
        AddArea(m_roundAreas, true, areaObj, areaId, identifyLayer, onEnter, onExit);
    }

    public void RemoveRound2D(int areaId)
    {
        RemoveArea(m_roundAreas, areaId);
    }

    private void AddArea(Dictionary<int, AreaInfo> areas, bool isRound, GameObject areaObj, int areaId, int identifyLayer, Action<int, int> onEnter, Action<int, int> onExit)
    {
        RemoveArea(areas, areaId);
        AreaInfo area = new AreaInfo();
        area.areaId = areaId;
        area.areaObj = areaObj;
        area.isRound = isRound;
        area.identifyLayer = identifyLayer;
        area.onEnter = onEnter;
        area.onExit = onExit;
        areas.Add(areaId, area);
        m_areaList.Add(area);
    }

    private void RemoveArea(Dictionary<int, AreaInfo> areas, int areaId)
    {
        AreaInfo area = null;
        if (areas.TryGetValue(areaId, out area))
        {
            areas.Remove(areaId);
            m_areaList.Remove(area);
        }
    }

    /// <summary>
    /// Forgets every actor and area without calling anyone.
    /// </summary>
    public void Clear()
    {
        m_actors.Clear();
        m_actorList.Clear();
        m_rectAreas.Clear();
        m_roundAreas.Clear();
        m_areaList.Clear();
    }

    public void Update()
    {
        // Actors whose objects are gone are dropped; areas likewise.
        for (int i = m_actorList.Count - 1; i >= 0; i--)
        {
            if (!m_actorList[i].transform)
            {
                RemoveActor(m_actorList[i].actorId);
            }
        }
        for (int i = m_areaList.Count - 1; i >= 0; i--)
        {
            if (!m_areaList[i].areaObj)
            {
                RemoveArea(m_areaList[i].isRound ? m_roundAreas : m_rectAreas, m_areaList[i].areaId);
            }
        }

        // Callbacks may add or remove actors; this frame works on the lists as they are now.
        List<ActorInfo> actors = new List<ActorInfo>(m_actorList);
        for (int i = 0; i < actors.Count; i++)
        {
            ActorInfo info = actors[i];
            if (!IsRegistered(info))
            {
                continue;
            }
            List<int> alertIds = new List<int>();
            List<int> attackIds = new List<int>();
            if (info.identifyEnable && info.identifyLayer != 0 && info.transform)
            {
                Vector3 pos = info.transform.position;
                for (int j = 0; j < actors.Count; j++)
                {
                    ActorInfo other = actors[j];
                    if (other == info || !IsRegistered(other) || !other.transform || !InLayerMask(other.layer, info.identifyLayer))
                    {
                        continue;
                    }
                    float sqrDistance = PlaneSqrDistance(pos, other.transform.position);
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
            foreach (int id in Missing(oldAttackIds, attackIds))
            {
                info.actor.ExitAttackRange(id);
            }
            foreach (int id in Missing(oldAlertIds, alertIds))
            {
                info.actor.ExitAlertRange(id);
            }
            foreach (int id in Missing(alertIds, oldAlertIds))
            {
                info.actor.EnterAlertRange(id);
            }
            foreach (int id in Missing(attackIds, oldAttackIds))
            {
                info.actor.EnterAttackRange(id);
            }
        }

        actors = new List<ActorInfo>(m_actorList);
        List<AreaInfo> areas = new List<AreaInfo>(m_areaList);
        for (int i = 0; i < areas.Count; i++)
        {
            AreaInfo area = areas[i];
            if (!m_areaList.Contains(area) || !area.areaObj)
            {
                continue;
            }
            List<int> insideIds = new List<int>();
            for (int j = 0; j < actors.Count; j++)
            {
                ActorInfo actor = actors[j];
                if (IsRegistered(actor) && actor.transform && InLayerMask(actor.layer, area.identifyLayer)
                    && IsInArea(area, actor.transform.position))
                {
                    insideIds.Add(actor.actorId);
                }
            }
            List<int> oldInsideIds = area.insideIds;
            area.insideIds = insideIds;
            foreach (int id in Missing(oldInsideIds, insideIds))
            {
                if (area.onExit != null)
                {
                    area.onExit(area.areaId, id);
                }
            }
            foreach (int id in Missing(insideIds, oldInsideIds))
            {
                if (area.onEnter != null)
                {
                    area.onEnter(area.areaId, id);
                }
            }
        }
    }

    /// <summary>
    /// Actors on the layer mask within radius of center (3D distance).
    /// </summary>
    public int[] GetActorListBySphere(Vector3 center, float radius, int layerMask)
    {
        List<int> ids = new List<int>();
        for (int i = 0; i < m_actorList.Count; i++)
        {
            ActorInfo info = m_actorList[i];
            if (!info.transform || !InLayerMask(info.layer, layerMask))
            {
                continue;
            }
            Vector3 d = info.transform.position - center;
            if (d.sqrMagnitude <= radius * radius)
            {
                ids.Add(info.actorId);
            }
        }
        return ids.ToArray();
    }

    /// <summary>
    /// Actors on the layer mask within radius of origin (ground plane) and within angle degrees
    /// in all (angle / 2 to each side) of the direction.
    /// </summary>
    public int[] GetActorListBySector(Vector3 origin, Vector3 direction, float radius, float angle, int layerMask)
    {
        Vector3 forward = PlaneDirection(direction);
        List<int> ids = new List<int>();
        for (int i = 0; i < m_actorList.Count; i++)
        {
            ActorInfo info = m_actorList[i];
            if (!info.transform || !InLayerMask(info.layer, layerMask))
            {
                continue;
            }
            Vector3 d = info.transform.position - origin;
            d.y = 0.0f;
            if (d.sqrMagnitude > radius * radius)
            {
                continue;
            }
            if (d.sqrMagnitude < 0.000001f || Vector3.Angle(forward, d) <= angle * 0.5f)
            {
                ids.Add(info.actorId);
            }
        }
        return ids.ToArray();
    }

    /// <summary>
    /// Actors on the layer mask in the rectangle that starts at origin and runs length along the
    /// direction, width wide (width / 2 to each side), on the ground plane.
    /// </summary>
    public int[] GetActorListByRect(Vector3 origin, Vector3 direction, float length, float width, int layerMask)
    {
        Vector3 forward = PlaneDirection(direction);
        Vector3 right = new Vector3(forward.z, 0.0f, -forward.x);
        List<int> ids = new List<int>();
        for (int i = 0; i < m_actorList.Count; i++)
        {
            ActorInfo info = m_actorList[i];
            if (!info.transform || !InLayerMask(info.layer, layerMask))
            {
                continue;
            }
            Vector3 d = info.transform.position - origin;
            float along = PlaneDot(d, forward);
            float side = PlaneDot(d, right);
            if (along >= 0.0f && along <= length && Mathf.Abs(side) <= width * 0.5f)
            {
                ids.Add(info.actorId);
            }
        }
        return ids.ToArray();
    }

    private bool IsRegistered(ActorInfo info)
    {
        ActorInfo current = null;
        return m_actors.TryGetValue(info.actorId, out current) && current == info;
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
        return layer >= 0 && layer < 32 && (layerMask & (1 << layer)) != 0;
    }

    private static float PlaneSqrDistance(Vector3 a, Vector3 b)
    {
        float dx = a.x - b.x;
        float dz = a.z - b.z;
        return dx * dx + dz * dz;
    }

    private static float PlaneDot(Vector3 a, Vector3 b)
    {
        return a.x * b.x + a.z * b.z;
    }

    /// <summary>
    /// The direction flattened to the ground plane and normalized; straight ahead (z) when it has
    /// no ground part.
    /// </summary>
    private static Vector3 PlaneDirection(Vector3 direction)
    {
        direction.y = 0.0f;
        if (direction.sqrMagnitude < 0.000001f)
        {
            return Vector3.forward;
        }
        return direction.normalized;
    }

    private static List<int> Missing(List<int> from, List<int> inList)
    {
        List<int> result = new List<int>();
        for (int i = 0; i < from.Count; i++)
        {
            if (!inList.Contains(from[i]))
            {
                result.Add(from[i]);
            }
        }
        return result;
    }
}
