/*
 * Keeps child particle systems animating while `Time.timeScale` is zero by stepping them with real
 * elapsed time each frame.
 */
using UnityEngine;


/// <summary>
/// 解决游戏主菜单聚焦时添加的粒子效果组件会随着游戏时间流速的变化而变化
/// 只要游戏时间设置为0时该组件会被激活
/// </summary>
public class UnPauseParticleSystem:MonoBehaviour
{
    float lastFrameTime;
    ParticleSystem[] particles;
    float deltaTime;

	// Use this for initialization
    void Awake()
	{
        particles = GetComponentsInChildren<ParticleSystem>();
        lastFrameTime = Time.realtimeSinceStartup;
	}
	
    //在Update中强制粒子系统播放
	void Update()
	{ 
        
        // Measured on the real clock, because scaled frame time is zero while paused.
        deltaTime = Time.realtimeSinceStartup - lastFrameTime; 
        lastFrameTime = Time.realtimeSinceStartup; 
        if (Time.timeScale == 0f) 
        {             
            foreach(ParticleSystem each in particles)
            {
                each.Simulate(deltaTime, false, false); 
                each.Play();    
            }
        } 
	}
}
