using UnityEngine;

/// <summary>
/// Unity自身旋转脚本
/// </summary>
public class Rotate : MonoBehaviour
{
	public float x; //每帧围绕X轴旋转的角度
	public float y; //每帧围绕Y轴旋转的角度
	public float z; //每帧围绕Z轴旋转的角度
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Degrees are applied every frame, not scaled by deltaTime, so the spin speed follows the
		// frame rate.
		transform.Rotate (x,y,z);
	}
}
