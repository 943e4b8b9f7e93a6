using UnityEngine;
using LuaInterface;

/// <summary>
/// Holds one Lua callback and calls it with this GameObject as its only argument; calling it with
/// no function set does nothing.
/// </summary>
public class UILuaEventListener : MonoBehaviour {
	LuaFunction mFunction;

	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	    
	}

	/// <summary>
	/// 设置回调的Lua函数
	/// </summary>
	public void SetLuaFunction(LuaFunction func){
		mFunction = func;
	}

	/// <summary>
	/// 调用注册过来的回调函数
	/// </summary>
	public void CallLuaFunction(){
		if(mFunction != null){
			mFunction.Call(gameObject);
		}
	}
}
