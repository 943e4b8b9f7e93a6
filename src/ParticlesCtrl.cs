/*
 * Applies a render queue and playback speed to every particle system and mesh renderer under its
 * object. The lists come from the inspector or are collected on Awake and OnEnable when empty. The
 * stored queue and speed are applied again in Start, and the static helpers add the component when
 * it is missing.
 */
using UnityEngine;

public class ParticlesCtrl : MonoBehaviour
{

	public RenderingAt renderingAt;	
	public enum RenderingAt
	{
		None,
		AvatarBack,
		AvatarFore,
		DarkFore
	}

	public ParticleSystem[] particles;
	public MeshRenderer[] meshRenderer;

	public int renderQueue=3000;
	public float speedTimes = 1f;

	void Awake()
	{
		CollectParticles();
	}

	// Use this for initialization
	void Start () {
		this.SetRenderQueue(renderQueue);
		this.ChangeSpeed(speedTimes);
	}

	void OnEnable()
	{
		CollectParticles(); 
	}

	void  CollectParticles ()
	{
		// Arrays set in the inspector are kept; only empty or null ones are filled from the
		// children.
		if (particles == null || particles.Length == 0)
		{
			particles = GetComponentsInChildren<ParticleSystem>();
		}
		if (meshRenderer == null || meshRenderer.Length == 0)
		{
			meshRenderer = GetComponentsInChildren<MeshRenderer>(); 
		}
	}

	public void SetRenderQueue(int renderQueue)
	{
		this.renderQueue = renderQueue;
		foreach (ParticleSystem curPs in particles)
		{
			// Renderer.material gives each renderer its own material instance, so other objects
			// sharing the material keep their queue.
			curPs.renderer.material.renderQueue = renderQueue;
		}
		foreach (MeshRenderer curPs in meshRenderer)
		{
			curPs.material.renderQueue = renderQueue;
		}
	}

	public void ChangeSpeed(float speedTimes)
	{
		this.speedTimes = speedTimes;
		foreach (ParticleSystem curPs in particles)
		{
			curPs.playbackSpeed = speedTimes;
		}
	}

	public void Play()
	{
		foreach (ParticleSystem curPs in particles)
		{
			curPs.enableEmission = true;
			curPs.Play();
		}
	}

	public void Stop()
	{
		// Only emission is switched off; particles already alive finish their lifetime.
		foreach (ParticleSystem curPs in particles)
		{
			curPs.enableEmission = false;
		}
	}

	public static ParticlesCtrl SetRenderQueue(GameObject particleGo, int renderQueue)
	{
		ParticlesCtrl ctrl = particleGo.GetComponent<ParticlesCtrl>();
		if (ctrl == null)
		{
			ctrl = particleGo.AddComponent<ParticlesCtrl>();
		}
		ctrl.SetRenderQueue(renderQueue);
		return ctrl;
	}

	public static ParticlesCtrl ChangeSpeed(GameObject particleGo, float speedTimes)
	{
		ParticlesCtrl ctrl = particleGo.GetComponent<ParticlesCtrl>(); 
		if (ctrl == null)
		{
			ctrl = particleGo.AddComponent<ParticlesCtrl>(); 
		}
		ctrl.ChangeSpeed(speedTimes);
		return ctrl;
	}

	public static void Play(GameObject particleGo)
	{
		ParticlesCtrl ctrl = particleGo.GetComponent<ParticlesCtrl>(); 
		if (ctrl == null)
		{
			ctrl = particleGo.AddComponent<ParticlesCtrl>(); 
		}
		ctrl.Play();
	}
}
