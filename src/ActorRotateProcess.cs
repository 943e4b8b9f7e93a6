using UnityEngine;

/// <summary>
/// Turns a unit's turret about the vertical axis towards a target at a fixed angular speed
/// (degrees per second). When the turret faces the target the turn stops and the owner's
/// RotatePaoTaOnFinish is called. A speed of 0 or less turns at once.
/// </summary>
public class ActorRotateProcess : MonoBehaviour
{
    private BattleUnitActorComponent m_owner = null;
    private Transform m_rotateTransform = null;
    private Transform m_target = null;
    private float m_angleSpeed = 0.0f;
    private bool m_isRotating = false;

    public void SetRotateForwardToTarget(BattleUnitActorComponent owner, Transform rotateTransform, Transform target, float angleSpeed)
    {
        m_owner = owner;
        m_rotateTransform = rotateTransform;
        m_target = target;
        m_angleSpeed = angleSpeed;
        m_isRotating = true;
    }

    /// <summary>
    /// Stops the turn where it is; the owner is not told.
    /// </summary>
    public void StopRotate()
    {
        m_isRotating = false;
    }

    void Update()
    {
        if (!m_isRotating)
        {
            return;
        }

        // A target that has been destroyed ends the turn without the finish call.
        if (!m_target)
        {
            StopRotate();
            return;
        }

        Vector3 toTarget = m_target.position - m_rotateTransform.position;
        toTarget.y = 0.0f;
        Vector3 forward = m_rotateTransform.forward;
        forward.y = 0.0f;
        float angle = Vector3.Angle(forward, toTarget);

        // Positive angles about world up turn the forward towards the right (cross product y > 0).
        float sign = Vector3.Cross(forward, toTarget).y < 0.0f ? -1.0f : 1.0f;
        float step = m_angleSpeed * Time.deltaTime;

        if (m_angleSpeed <= 0.0f || angle <= step)
        {
            m_rotateTransform.rotation = Quaternion.AngleAxis(sign * angle, Vector3.up) * m_rotateTransform.rotation;
            StopRotate();
            m_owner.RotatePaoTaOnFinish();
            return;
        }

        m_rotateTransform.rotation = Quaternion.AngleAxis(sign * step, Vector3.up) * m_rotateTransform.rotation;
    }
}
