// Stand-in for Tasharen's water script: only the component that the scene code looks up; no water is rendered.
using UnityEngine;

public class TasharenWater : MonoBehaviour
{
}
