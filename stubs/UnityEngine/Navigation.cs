// Stand-in for UnityEngine's navigation: no nav mesh (every point is on it); a NavMeshAgent walks straight to its destination.

namespace UnityEngine
{
    public enum ObstacleAvoidanceType
    {
        NoObstacleAvoidance = 0,
        MedQualityObstacleAvoidance = 2,
    }

    public struct NavMeshHit
    {
        public Vector3 position { get; set; }
    }

    public class NavMesh
    {
        /// <summary>
        /// Ignores maxDistance and areaMask and always succeeds, whereas Unity returns false when
        /// no nav mesh point lies within maxDistance.
        /// </summary>
        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
        {
            hit = new NavMeshHit { position = sourcePosition };
            return true;
        }
    }

    public class NavMeshObstacle : Behaviour
    {
    }

    public class NavMeshAgent : Behaviour
    {
        Vector3 m_Destination;
        bool m_HasPath, m_Stopped;

        public float speed { get; set; } = 3.5f;
        public float acceleration { get; set; } = 8f;
        public int avoidancePriority { get; set; } = 50;
        public ObstacleAvoidanceType obstacleAvoidanceType { get; set; } = ObstacleAvoidanceType.MedQualityObstacleAvoidance;
        /// <summary>
        /// Always false, unlike Unity, where it is true while a requested path is still being
        /// computed.
        /// </summary>
        public bool pathPending { get { return false; } }

        public Vector3 destination
        {
            get { return m_HasPath ? m_Destination : transform.position; }
        }

        public float remainingDistance
        {
            get { return m_HasPath ? Vector3.Distance(transform.position, m_Destination) : 0f; }
        }

        public bool SetDestination(Vector3 target)
        {
            m_Destination = target;
            m_HasPath = true;
            m_Stopped = false;
            return true;
        }

        public void Stop()
        {
            m_Stopped = true;
        }

        // Each frame: a straight step of speed * deltaTime towards the destination, facing the way it walks.
        internal override void EngineUpdate()
        {
            if (!m_HasPath || m_Stopped || !enabled)
            {
                return;
            }
            Vector3 pos = transform.position;
            Vector3 to = m_Destination - pos;
            float dist = to.magnitude;
            float step = speed * Time.deltaTime;
            if (dist <= step)
            {
                transform.position = m_Destination;
                return;
            }
            Vector3 dir = to * (1f / dist);
            transform.position = pos + dir * step;
            Vector3 flat = new Vector3(dir.x, 0f, dir.z);
            if (flat.sqrMagnitude > 1e-8f)
            {
                transform.rotation = Quaternion.LookRotation(flat);
            }
        }
    }
}
