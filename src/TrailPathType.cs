/*
 * Names the straight and parabolic trail paths; zero, the default value, has no name.
 */
using UnityEngine;

public enum TrailPathType
{
    Straight = 1,
    Parabola = 2
}
