using UnityEngine;

/// <summary>
/// Cubic Bezier curve from p0 to p3 with control points p1 and p2.
/// </summary>
public class Bezier
{
    private Vector3 m_p0;
    private Vector3 m_p1;
    private Vector3 m_p2;
    private Vector3 m_p3;

    public Bezier(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3)
    {
        m_p0 = p0;
        m_p1 = p1;
        m_p2 = p2;
        m_p3 = p3;
    }

    /// <summary>
    /// t = 0 gives p0 and t = 1 gives p3: (1-t)^3 p0 + 3(1-t)^2 t p1 + 3(1-t) t^2 p2 + t^3 p3.
    /// </summary>
    public Vector3 GetPointAtTime(float t)
    {
        float u = 1.0f - t;
        return (u * u * u) * m_p0 + (3.0f * u * u * t) * m_p1 + (3.0f * u * t * t) * m_p2 + (t * t * t) * m_p3;
    }
}
