using UnityEngine;
using System;
using Framework;

/// <summary>
/// Model动画脚本.
/// </summary>
public class UIModelExhibition : MonoBehaviour
{
	/// <summary>
	/// The m_rotation around angle.
	/// </summary>
	private float m_rotationAroundAngle = 0;
	
	/// <summary>
	/// The m_model obj.
	/// </summary>
	private GameObject m_ModelObj;
	
	/// <summary>
	/// The m_model path.
	/// </summary>
	public string m_modelPath = string.Empty;
	
	/// <summary>
	/// The m_default animation.
	/// </summary>
	public string m_defaultAnimation = string.Empty;
	
	/// <summary>
	/// The m_animation resource.
	/// </summary>
	private GameObject m_AnimationResource = null;
	
	/// <summary>
	/// The m_default clip.
	/// </summary>
	private string m_defaultClip = "Stand";
	
	/// <summary>
	/// The m_local position.
	/// </summary>
	private Vector3 m_localPosition = new Vector3(0,0,0);
	
	/// <summary>
	/// The m_local scale.
	/// </summary>
	private Vector3 m_localScale = new Vector3(1,1,1);
	
	/// <summary>
	/// The m_local euler angle.
	/// </summary>
	private Vector3 m_localEulerAngle = new Vector3(0,0,0);
	
	/// <summary>
	/// The m_rotation around axis.
	/// </summary>
	private Vector3 m_rotationAroundAxis = new Vector3(0,1,0);
	
	/// <summary>
	/// The m_out fix.
	/// </summary>
	private float m_outLine = 1.0f;
	
	
	#region External Method
	
	/// <summary>
	/// init model exhibition.
	/// </summary>
	/// <param name="modelPath">Model path.</param>
	/// <param name="defaultAnimation">Default animation path.</param>
	/// <param name="outFix">Outline divisor.</param>
	public void CreateModel(string modelPath,string defaultAnimation,float outFix)
	{
		// clear Model object
		if (null != m_ModelObj)
		{
			// The old model is destroyed even when modelPath is empty, so an empty path clears the
			// exhibit.
			GameObject.Destroy(m_ModelObj);
		}
		
		// get model path.
		if (modelPath == string.Empty)
		{
			// The stored path, animation and divisor keep their previous values.
			return;
		}
		m_modelPath = modelPath;
		m_defaultAnimation = defaultAnimation;
		// outFix divides each material's _Outline, e.g. 0.04 / 2 = 0.02; zero would make it
		// infinite.
		m_outLine = outFix;
		
		// load default animation
		if (string.Empty != m_defaultAnimation && "-1" != m_defaultAnimation)
		{
            ResourceManager.Instance.LoadPrefabAsset(defaultAnimation,InitDefaultAnimation,null);
		}
		else
		{
            m_AnimationResource = null;
            Framework.ResourceManager.Instance.LoadPrefabAsset(modelPath, InstanceModel, null);
		}
	}
	
	/// <summary>
	/// Sets the model trans mat.
	/// </summary>
	private void SetModelTransMat()
	{
		if (null == m_ModelObj)
		{
			return;
		}
		
		m_ModelObj.transform.localPosition = m_localPosition;
		m_ModelObj.transform.localScale = m_localScale;
		m_ModelObj.transform.localEulerAngles = m_localEulerAngle;
		
	}
	
	/// <summary>
	/// 设置模型位置放缩参数
	/// </summary>
	/// <param name="localPos">配置文件中的位置.</param>
	/// <param name="localScale">配置表中的缩放.</param>
	/// <param name="localEulerAngle">配置中旋转角度.</param>
	public void SetModelTransMat(Vector3 localPos, Vector3 localScale, Vector3 localEulerAngle)
	{
		m_localPosition = localPos;
		m_localScale = localScale;
		m_localEulerAngle = localEulerAngle;
		
		SetModelTransMat();
	}
	
	/// <summary>
	/// Sets the model rotate around.
	/// </summary>
	private void SetModelRotateAround()
	{
		if (null == m_ModelObj)
		{
			return;
		}
		
		// Rotate adds to the current orientation. After SetModelTransMat it gives the configured
		// angles plus this turn, so reloading does not accumulate spin.
		m_ModelObj.transform.Rotate(m_rotationAroundAxis,m_rotationAroundAngle);
	}

	/// <summary>
	/// 设置角色自旋转
	/// </summary>
	private void SetModelRotateAround(Vector3 axis, float angle)
	{
		m_rotationAroundAxis = axis;
		m_rotationAroundAngle = angle;
		
		SetModelRotateAround();
	}
	#endregion External Method
	
	#region Editor Method
	
	/// <summary>
	/// 编辑器模式下创建模型
	/// </summary>
	[ContextMenu("CreateModelInEditor")]
	private void CreateModelInEditor()
	{	
		// Reruns creation with the values set in the inspector.
		CreateModel(m_modelPath, m_defaultAnimation, m_outLine);
	}
	
	#endregion Editor Method
	
	#region Unity Method
	
	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update ()
	{
	}
	
	/// <summary>
	/// Instances the model.
	/// </summary>
	/// <param name="resource">Resource.</param>
	private void InstanceModel(object resource, string effectName, params object[] callbackObj)
	{
		try
		{
			// A null resource throws here and is logged below; non-GameObject resources are
			// ignored.
			if (typeof(GameObject) == resource.GetType())
			{
				// clear Model object
				if (null != m_ModelObj)
				{
					// Another load may have finished in the meantime; only one instance is kept.
					GameObject.Destroy(m_ModelObj);
				}
				
				m_ModelObj = (GameObject) GameObject.Instantiate((GameObject)resource);
				if (null == m_ModelObj)
				{
					return ;
				}
				
				// Parenting comes first so the transform values that follow are local to this
				// object.
				m_ModelObj.transform.parent = gameObject.transform;
				SetModelTransMat();
				SetModelRotateAround();
				
				SkinnedMeshRenderer[] skinRenders = m_ModelObj.GetComponentsInChildren<SkinnedMeshRenderer>(true);
				for (int i = 0; i < skinRenders.Length; i++) 
				{
					// Reading .material gives this renderer its own material copy, so the divided
					// _Outline does not touch the shared asset.
					skinRenders[i].material.shader = Shader.Find("Cartoon/CartoonOutline");
					float temp = (skinRenders[i].material.GetFloat("_Outline")) / m_outLine;
					skinRenders[i].material.SetFloat("_Outline", temp);
				}
				MeshRenderer[] meshRender = m_ModelObj.GetComponentsInChildren<MeshRenderer>(true);
				for (int i = 0; i < meshRender.Length; i++) 
				{
					meshRender[i].material.shader = Shader.Find("Cartoon/CartoonOutline");
					float temp = meshRender[i].material.GetFloat ("_Outline") / m_outLine;
					meshRender[i].material.SetFloat("_Outline", temp);
				}
				
				// load animation
				if (null != m_AnimationResource)
				{
					// The clip name is always "Stand"; m_defaultAnimation is the prefab path, not
					// a clip name.
					SetAnimation(m_ModelObj, m_AnimationResource, m_defaultClip);
				}
			}
		}
		catch (Exception ex)
		{
			LogUtil.LogError("InstanceModel !!!  " + ex);
		}
	}

	private void SetModelAnimation(Animation model, Animation action, string clipName)
	{
		if (null == model || null == action)
		{
			return;
		}

		// model.clip is assigned directly. AddClip then registers the clip under clipName so Play
		// can find it by name.
		model.clip = action.GetClip(clipName);
		AnimationClip clip = action.GetClip(clipName);
		if (null != clip)
		{
			model.AddClip(clip, clipName);
			model.wrapMode = WrapMode.Loop;
			model.Play(clipName);
		}
	}

	private void SetAnimation(GameObject model, GameObject anmtObj, string clipName)
	{
		if (null == anmtObj)
		{
			return;
		}
		
		if (null == model)
		{
			return;
		}

		Animation modelAni = model.GetComponent<Animation>();
		Animation action = anmtObj.GetComponent<Animation>();
		
		SetModelAnimation(modelAni, action, clipName);

		// A child named "paota" plays the same clip on the first Animation it contains.
		Transform paota = model.transform.FindChild("paota");
		if (null == paota)
		{
			return;
		}
  		
		Animation[] paoAnimations = paota.GetComponentsInChildren<Animation>(true);
		if (paoAnimations.Length > 0)
		{
			SetModelAnimation(paoAnimations[0], action, clipName);
		}
	}
	
	private void InitDefaultAnimation(object resource, string effectName, params object[] callbackObj)
	{
		try
		{
			if (typeof(GameObject) == resource.GetType())
			{
				// The loaded prefab itself is kept, not an instance; clips are read from its
				// Animation component.
				m_AnimationResource = (GameObject)resource;
				
				// load Model 
                Framework.ResourceManager.Instance.LoadPrefabAsset(m_modelPath, InstanceModel, null);
                
			}
		}
		catch (Exception ex)
		{
			LogUtil.LogError("InitDefaultAnimation !!!  " + ex);
		}
	}
	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start ()
	{
		UIViewport uiVp = gameObject.GetComponent<UIViewport>();
		if(null != uiVp)
		{
			// A UIViewport on this object renders from the UI camera.
			uiVp.sourceCamera = UICamera.mainCamera;
		}
	}	
	
	#endregion Unity Method
}
