/*
 * Lays out pooled "PathPoint" markers along a cubic Bezier curve and turns each one to face along
 * the curve. Awake creates the pool and OnDestroy destroys it. SetPathInfo stores the endpoints
 * and the two slider values, rebuilds the marker list, then places the markers. ChangeBezier
 * depends on the marker list, so the list must be sized before it runs.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIPathCtrl : MonoBehaviour 
{
	public int m_pointCount = 0;
	public UnityEngine.Vector3 m_sourcePoint = new UnityEngine.Vector3(0f,0f,0f);
	public UnityEngine.Vector3 m_destPoint = new UnityEngine.Vector3(0f,0f,0f);
	public float m_hSliderValue0 = 0f;
	public float m_hSliderValue1 = 0f;
	public GameObject m_PoolParent = null;
	public List<GameObject> m_gameObjList = new List<GameObject>();
	private List<Vector3> m_bezierPointList = new List<Vector3>();
	private Bezier myBezier = null;
	
	public void Awake()
	{	
		PoolManager poolManager = Singleton<PoolManager>.getInstance();
		// Creates the shared pool that every later GetPathPointPool call looks up by name.
		poolManager.CreatePoolInstance("PathPoint","UI/Prefab/PathPoint",m_PoolParent,10);
	}
	
	public void Update()
	{
	}
	
	public void OnDestroy()
	{
		PoolManager poolManager = Singleton<PoolManager>.getInstance();
		poolManager.DestroyGameObjectPool("PathPoint");
		
	}
	
	public void SetPathInfo(int pointCount,Vector3 source,Vector3 dest,float hSliderValue0,float hSliderValue1)
	{
		m_pointCount = pointCount;
		m_sourcePoint = source;
		m_destPoint = dest;
		m_hSliderValue0 = hSliderValue0;
		m_hSliderValue1 = hSliderValue1;
		ResizePointList();
		ChangeBezier();
	}
	
	private GameObjectPool GetPathPointPool()
	{
		return Singleton<PoolManager>.getInstance().GetGameObjectPool("PathPoint");
	}
	
	public void ClearPathPoint()
	{
		for(int i=0;i<m_gameObjList.Count;i++)
		{
			GetPathPointPool().RemoveGameObject(m_gameObjList[i]);
		}
		m_gameObjList.Clear();
		m_bezierPointList.Clear();
	}
	
	public void ResizePointList()
	{
		//先清理
		for(int i=0;i<m_gameObjList.Count;i++)
		{
			GetPathPointPool().RemoveGameObject(m_gameObjList[i]);
		}
		m_gameObjList.Clear();
		
		// Starts at 1, so pointCount N gives N-1 markers; a pointCount of 0 or 1 gives none.
		for(int i=1;i<m_pointCount;i++)
		{
			GameObject obj = GetPathPointPool().GetGameObject();
			obj.transform.parent = gameObject.transform;
			obj.transform.localPosition = new Vector3(0f,0f,0f);
			obj.transform.localScale = new Vector3(1f,1f,1f);
			m_gameObjList.Add(obj);
		}
		
	}
	
	/// <summary>
	/// 计算0-360度的矢量夹角
	/// </summary>
	/// <param name="from_"></param>
	/// <param name="to_"></param>
	/// <returns></returns>
	private float angle_360(Vector3 from_, Vector3 to_)
    {
        // The sign of the cross product's z picks the side. From (1,0,0) to (0,1,0) z is 1, giving
        // 90; to (0,-1,0) z is -1, giving 360-90=270. Parallel vectors give z=0 and land in the
        // else branch, so the same direction returns 360.
        Vector3 v3 = Vector3.Cross(from_, to_);
        if (v3.z > 0)
            return Vector3.Angle(from_, to_);
        else
            return 360 - Vector3.Angle(from_, to_);
    }
	
	public void ChangeBezier()
	{
		m_bezierPointList.Clear();
		// Both inner control points are the same point, with x taken from the second slider and y
		// from the first.
		myBezier = new Bezier(m_sourcePoint,new Vector3(m_hSliderValue1,m_hSliderValue0,0f),
							  new Vector3(m_hSliderValue1,m_hSliderValue0,0f),m_destPoint);
			
		// Samples num+1 evenly spaced points including both ends. For example, 3 markers give
		// num=4 and t = 0, 0.25, 0.5, 0.75, 1.
		int num = m_gameObjList.Count +  1;
		for(int i=0;i<=num;i++)
		{
			Vector3 vec3 = myBezier.GetPointAtTime((float)i / num);
			m_bezierPointList.Add(vec3);
		}
		m_bezierPointList.Add(myBezier.GetPointAtTime(0f)); //用于方便计算矢量夹角
		
		// Only the interior samples 1..num-1 get a marker, each oriented by the vector from the
		// previous sample to the next one. Indices stay within the first num+1 entries, so the
		// entries appended after them are never read by this loop.
		for(int i=1;i<num;i++)
		{
			Vector3 tmpPoint0 = m_bezierPointList[i];
			m_bezierPointList.Add(tmpPoint0); 
			
			//计算方向
			Vector3 directTmp = m_bezierPointList[i + 1] - m_bezierPointList[i-1];
			GameObject obj = m_gameObjList[i-1];
			obj.transform.localPosition = tmpPoint0;
			//计算选择
			obj.transform.rotation = Quaternion.Euler(0,0,angle_360(new Vector3(1,0,0),directTmp));
		}
	}
}
