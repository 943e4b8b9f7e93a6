/*
 * Exposes a MonoBehaviour subclass named CallLuaScript to Lua scripts through the LuaInterface
 * binding layer. Register builds a table of Lua-visible names paired with static callbacks, plus a
 * read-only Instance field, and passes both to LuaScriptMgr.RegisterLib. Each instance callback
 * follows the same path: it checks the Lua argument count, reads the CallLuaScript object from
 * stack slot 1 as self, converts the remaining slots to C# values in slot order, calls the
 * instance method of the same name, and pushes any result. The integer each callback returns is
 * the number of values it left on the Lua stack: 0 for void methods and 1 otherwise.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using LuaInterface;

	/// <summary>
	/// Stateless marshalling layer. Apart from the cached Type in classType, every member is static
	/// and works only on the Lua state pointer passed to it.
	/// </summary>
	public class CallLuaScriptWrap {

	/// <summary>
	/// Registration and all callbacks are static, so binding to Lua works without any instance of
	/// this class.
	/// </summary>
	public CallLuaScriptWrap()
	{
	}


	/// <summary>
	/// Set once by the static initializer and returned by GetClassType, so the typeof lookup is not
	/// repeated on every Lua call.
	/// </summary>
	static Type classType = typeof(CallLuaScript);


		/// <summary>
		/// Must run against a Lua state before any script there uses CallLuaScript; until then the
		/// name has no methods or fields. The quoted strings are the names Lua code calls. Renaming
		/// a C# callback only needs this table updated, but changing a string breaks Lua callers,
		/// and no C# build error reports it.
		/// </summary>
		public static void Register(IntPtr L)
		{
			// Most entries forward to a CallLuaScript instance method, but two do not. New maps to
			// a callback that always raises an error, and __eq installs Lua_Eq as the equality
			// metamethod, so == in Lua compares Unity objects by Unity's rules.
			LuaMethod[] functionList = new LuaMethod[] {
			new LuaMethod("GameObjectNeedCallback", GameObjectNeedCallback),
			new LuaMethod("Texture2DNeedCallback", Texture2DNeedCallback),
			new LuaMethod("RegScrollViewDragStartEvent", RegScrollViewDragStartEvent),
			new LuaMethod("RegToggleEvent", RegToggleEvent),
			new LuaMethod("RegUICameraClickEvent", RegUICameraClickEvent),
			new LuaMethod("UnRegUICameraClickEvent", UnRegUICameraClickEvent),
			new LuaMethod("RegUICameraDragEndEvent", RegUICameraDragEndEvent),
			new LuaMethod("UnRegUICameraDragEndEvent", UnRegUICameraDragEndEvent),
			new LuaMethod("RegUICameraDragStartEvent", RegUICameraDragStartEvent),
			new LuaMethod("UnRegUICameraDragStartEvent", UnRegUICameraDragStartEvent),
			new LuaMethod("OnButtonClick", OnButtonClick),
			new LuaMethod("OnClickButtion", OnClickButtion),
			new LuaMethod("SetToggleEvent", SetToggleEvent),
			new LuaMethod("ReplaceMaterial", ReplaceMaterial),
			new LuaMethod("ReplaceMaterialForChildren", ReplaceMaterialForChildren),
			new LuaMethod("CreateBoxCollider", CreateBoxCollider),
			new LuaMethod("GetRenderers", GetRenderers),
			new LuaMethod("CreateScreenPlan", CreateScreenPlan),
			new LuaMethod("SmoothDamp", SmoothDamp),
			new LuaMethod("Slerp", Slerp),
			new LuaMethod("IsPlaying", IsPlaying),
			new LuaMethod("IsNull", IsNull),
			new LuaMethod("ThreadWait", ThreadWait),
			new LuaMethod("GetRayCastHit", GetRayCastHit),
			new LuaMethod("GetRayCastHit_dis", GetRayCastHit_dis),
			new LuaMethod("GetRayCastHit_Down", GetRayCastHit_Down),
			new LuaMethod("GetRayCastHitbyRay_dm", GetRayCastHitbyRay_dm),
			new LuaMethod("GetRayCastHitbyRay", GetRayCastHitbyRay),
			new LuaMethod("OnTakenDamage", OnTakenDamage),
			new LuaMethod("GetInputTouch", GetInputTouch),
			new LuaMethod("SetColor", SetColor),
			new LuaMethod("SetBoomExplosion", SetBoomExplosion),
			new LuaMethod("GetMoudleSize", GetMoudleSize),
			new LuaMethod("CreateGameObject", CreateGameObject),
			new LuaMethod("CreateAnimationEvent", CreateAnimationEvent),
			new LuaMethod("AnimationEventCallBack", AnimationEventCallBack),
			new LuaMethod("GetChildList", GetChildList),
			new LuaMethod("GetChild", GetChild),
			new LuaMethod("SetEffectFlyParabola", SetEffectFlyParabola),
			new LuaMethod("getLayerMask", getLayerMask),
			new LuaMethod("SetComponent", SetComponent),
			new LuaMethod("SetupMainSceneCameraFollow", SetupMainSceneCameraFollow),
			new LuaMethod("SetCameraFollow", SetCameraFollow),
			new LuaMethod("GetCameraFollow", GetCameraFollow),
			new LuaMethod("RandomPointOnNavMesh", RandomPointOnNavMesh),
			new LuaMethod("SetAutoRoutingDes", SetAutoRoutingDes),
			new LuaMethod("IsInMatrix", IsInMatrix),
			new LuaMethod("IsInSector", IsInSector),
			new LuaMethod("GetEndPos", GetEndPos),
			new LuaMethod("ReplaceShader", ReplaceShader),
			new LuaMethod("GetComponentInChildren", GetComponentInChildren),
			new LuaMethod("RegisterUIGridRePositionEvent", RegisterUIGridRePositionEvent),
			new LuaMethod("IsSkinnedMeshRenderer", IsSkinnedMeshRenderer),
			new LuaMethod("New", _CreateCallLuaScript),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
			};

			// Instance gets a getter and a null setter, so Lua reads it through get_Instance and
			// has no callback for assigning it.
			LuaField[] fieldList = new LuaField[]{
			new LuaField("Instance", get_Instance, null),
			};

			// Registers under the global name CallLuaScript, with MonoBehaviour given as the
			// parent type alongside the method and field tables.
			LuaScriptMgr.RegisterLib(L, "CallLuaScript", typeof(CallLuaScript), functionList, fieldList, typeof(MonoBehaviour));
		}

		/// <summary>
		/// Bound to New. A MonoBehaviour is not made by calling a constructor, so
		/// CallLuaScript.New() from Lua produces a Lua error instead. luaL_error raises that error
		/// and does not return normally; the return 0 after it exists only to satisfy the int
		/// signature.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int _CreateCallLuaScript(IntPtr L) {
			LuaDLL.luaL_error(L, "CallLuaScript class does not have a constructor function");
			return 0;
		}

		/// <summary>
		/// Checks no arguments and pushes the cached classType. Lua therefore gets the System.Type
		/// of CallLuaScript, not of this wrapper, as its single result.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int GetClassType(IntPtr L)
		{
			LuaScriptMgr.Push(L, classType);
			return 1;
		}

						
		/// <summary>
		/// Getter behind the Instance field. It reads the static CallLuaScript.Instance on every
		/// access and caches nothing, so Lua sees the value held at the moment of the read.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int get_Instance(IntPtr L) {
			LuaScriptMgr.Push(L, CallLuaScript.Instance);
			return 1;
		}

		/// <summary>
		/// Expects exactly 3 Lua values: self, a string and a Lua function. The colon form
		/// obj:GameObjectNeedCallback(name, fn) supplies all three because it passes obj as slot 1.
		/// A dot call without obj gives only 2 values against the 3 checked.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int GameObjectNeedCallback(IntPtr L) {
			// The count includes self, so it is always one more than the C# method's parameter
			// count. This holds for every instance callback below.
			LuaScriptMgr.CheckArgsCount(L, 3);
			CallLuaScript obj = (CallLuaScript)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CallLuaScript");
			System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
			// The Lua function is passed on as a LuaFunction object and is not called here. This
			// callback returns 0, so the Lua caller receives no result.
			LuaInterface.LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 3);
			obj.GameObjectNeedCallback(arg0,arg1);
			return 0;
		}

		/// <summary>
		/// Same layout as GameObjectNeedCallback with one more string after the function, so 4
		/// slots: self, string, function, string.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int Texture2DNeedCallback(IntPtr L) {
			LuaScriptMgr.CheckArgsCount(L, 4);
			CallLuaScript obj = (CallLuaScript)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CallLuaScript");
			System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
			LuaInterface.LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 3);
			System.String arg2 = LuaScriptMgr.GetLuaString(L, 4);
			obj.Texture2DNeedCallback(arg0,arg1,arg2);
			return 0;
		}

		/// <summary>
		/// Slot 2 must hold a UIScrollView and slot 3 a string. GetUnityObject is given the
		/// expected type, and the cast is applied to whatever it returns.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int RegScrollViewDragStartEvent(IntPtr L) {
			LuaScriptMgr.CheckArgsCount(L, 3);
			CallLuaScript obj = (CallLuaScript)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CallLuaScript");
			UIScrollView arg0 = (UIScrollView)LuaScriptMgr.GetUnityObject(L, 2, typeof(UIScrollView));
			System.String arg1 = LuaScriptMgr.GetLuaString(L, 3);
			obj.RegScrollViewDragStartEvent(arg0,arg1);
			return 0;
		}

		/// <summary>
		/// Same layout as RegScrollViewDragStartEvent, but slot 2 must hold a UIToggle.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int RegToggleEvent(IntPtr L) {
			LuaScriptMgr.CheckArgsCount(L, 3);
			CallLuaScript obj = (CallLuaScript)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CallLuaScript");
			UIToggle arg0 = (UIToggle)LuaScriptMgr.GetUnityObject(L, 2, typeof(UIToggle));
			System.String arg1 = LuaScriptMgr.GetLuaString(L, 3);
			obj.RegToggleEvent(arg0,arg1);
			return 0;
		}

		/// <summary>
		/// Takes one string after self. The matching UnRegUICameraClickEvent takes no string, so
		/// Lua passes nothing that says which registration to remove.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int RegUICameraClickEvent(IntPtr L) {
			LuaScriptMgr.CheckArgsCount(L, 2);
			CallLuaScript obj = (CallLuaScript)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CallLuaScript");
			System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
			obj.RegUICameraClickEvent(arg0);
			return 0;
		}

		/// <summary>
		/// A count of 1 means self only, so Lua must call obj:UnRegUICameraClickEvent() with no
		/// further arguments.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int UnRegUICameraClickEvent(IntPtr L) {
			LuaScriptMgr.CheckArgsCount(L, 1);
			CallLuaScript obj = (CallLuaScript)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CallLuaScript");
			obj.UnRegUICameraClickEvent();
			return 0;
		}

		/// <summary>
		/// Same string-only layout as RegUICameraClickEvent, paired with UnRegUICameraDragEndEvent
		/// below.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int RegUICameraDragEndEvent(IntPtr L) {
			LuaScriptMgr.CheckArgsCount(L, 2);
			CallLuaScript obj = (CallLuaScript)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CallLuaScript");
			System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
			obj.RegUICameraDragEndEvent(arg0);
			return 0;
		}

		/// <summary>
		/// Self only. It takes no string, just like the click-event counterpart.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int UnRegUICameraDragEndEvent(IntPtr L) {
			LuaScriptMgr.CheckArgsCount(L, 1);
			CallLuaScript obj = (CallLuaScript)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CallLuaScript");
			obj.UnRegUICameraDragEndEvent();
			return 0;
		}

		/// <summary>
		/// Same string-only layout as the other UICamera registration callbacks.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int RegUICameraDragStartEvent(IntPtr L) {
			LuaScriptMgr.CheckArgsCount(L, 2);
			CallLuaScript obj = (CallLuaScript)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CallLuaScript");
			System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
			obj.RegUICameraDragStartEvent(arg0);
			return 0;
		}

		/// <summary>
		/// Self only. It returns 0, so Lua gets no confirmation value.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int UnRegUICameraDragStartEvent(IntPtr L) {
			LuaScriptMgr.CheckArgsCount(L, 1);
			CallLuaScript obj = (CallLuaScript)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CallLuaScript");
			obj.UnRegUICameraDragStartEvent();
			return 0;
		}

		/// <summary>
		/// Forwards the GameObject in slot 2 and returns nothing to Lua.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int OnButtonClick(IntPtr L) {
			LuaScriptMgr.CheckArgsCount(L, 2);
			CallLuaScript obj = (CallLuaScript)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CallLuaScript");
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
			obj.OnButtonClick(arg0);
			return 0;
		}

		/// <summary>
		/// Slots 2 and 3 are typed as a GameObject and a string. Slot 4 is read with GetVarObject,
		/// so any value LuaScriptMgr can turn into a System.Object is accepted there.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int OnClickButtion(IntPtr L) {
			LuaScriptMgr.CheckArgsCount(L, 4);
			CallLuaScript obj = (CallLuaScript)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CallLuaScript");
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
			System.String arg1 = LuaScriptMgr.GetLuaString(L, 3);
			System.Object arg2 = LuaScriptMgr.GetVarObject(L, 4);
			obj.OnClickButtion(arg0,arg1,arg2);
			return 0;
		}

		/// <summary>
		/// Takes a GameObject after self and returns no value.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int SetToggleEvent(IntPtr L) {
			LuaScriptMgr.CheckArgsCount(L, 2);
			CallLuaScript obj = (CallLuaScript)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CallLuaScript");
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
			obj.SetToggleEvent(arg0);
			return 0;
		}

		/// <summary>
		/// Slot 2 must be a Transform, not a GameObject, and slot 3 a string.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int ReplaceMaterial(IntPtr L) {
			LuaScriptMgr.CheckArgsCount(L, 3);
			CallLuaScript obj = (CallLuaScript)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CallLuaScript");
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
			System.String arg1 = LuaScriptMgr.GetLuaString(L, 3);
			obj.ReplaceMaterial(arg0,arg1);
			return 0;
		}

		/// <summary>
		/// Same slot layout as ReplaceMaterial: a Transform, then a string.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int ReplaceMaterialForChildren(IntPtr L) {
			LuaScriptMgr.CheckArgsCount(L, 3);
			CallLuaScript obj = (CallLuaScript)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CallLuaScript");
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
			System.String arg1 = LuaScriptMgr.GetLuaString(L, 3);
			obj.ReplaceMaterialForChildren(arg0,arg1);
			return 0;
		}

		/// <summary>
		/// The BoxCollider returned by the instance method is pushed as the only result.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int CreateBoxCollider(IntPtr L) {
			LuaScriptMgr.CheckArgsCount(L, 2);
			CallLuaScript obj = (CallLuaScript)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CallLuaScript");
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
			UnityEngine.BoxCollider o = obj.CreateBoxCollider(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		/// <summary>
		/// The Renderer array goes out through PushArray, not the Push used for single objects.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int GetRenderers(IntPtr L) {
			LuaScriptMgr.CheckArgsCount(L, 2);
			CallLuaScript obj = (CallLuaScript)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CallLuaScript");
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
			UnityEngine.Renderer[] o = obj.GetRenderers(arg0);
			LuaScriptMgr.PushArray(L, o);
			return 1;
		}

		/// <summary>
		/// The number in slot 4 arrives as a Lua number, which is a double, and is narrowed to
		/// float. Digits beyond float precision are lost; for example, 0.1 becomes about
		/// 0.100000001.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int CreateScreenPlan(IntPtr L) {
			LuaScriptMgr.CheckArgsCount(L, 4);
			CallLuaScript obj = (CallLuaScript)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CallLuaScript");
			System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
			System.String arg1 = LuaScriptMgr.GetLuaString(L, 3);
			System.Single arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
			UnityEngine.GameObject o = obj.CreateScreenPlan(arg0,arg1,arg2);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		/// <summary>
		/// All four numbers are narrowed from double to float before the call. The float result is
		/// pushed back, so Lua reads a number that has float precision.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int SmoothDamp(IntPtr L) {
			LuaScriptMgr.CheckArgsCount(L, 5);
			CallLuaScript obj = (CallLuaScript)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CallLuaScript");
			System.Single arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
			System.Single arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
			System.Single arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
			System.Single arg3 = (float)LuaScriptMgr.GetNumber(L, 5);
			System.Single o = obj.SmoothDamp(arg0,arg1,arg2,arg3);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		/// <summary>
		/// Both vectors are read with GetVector3 from slots 2 and 3. The interpolation value in
		/// slot 4 is narrowed to float.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int Slerp(IntPtr L) {
			LuaScriptMgr.CheckArgsCount(L, 4);
			CallLuaScript obj = (CallLuaScript)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CallLuaScript");
			UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
			UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 3);
			System.Single arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
			UnityEngine.Vector3 o = obj.Slerp(arg0,arg1,arg2);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		/// <summary>
		/// Slot 2 must be an Animation component; the bool result is pushed back.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int IsPlaying(IntPtr L) {
			LuaScriptMgr.CheckArgsCount(L, 2);
			CallLuaScript obj = (CallLuaScript)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CallLuaScript");
			UnityEngine.Animation arg0 = (UnityEngine.Animation)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Animation));
			System.Boolean o = obj.IsPlaying(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		/// <summary>
		/// GetVarObject accepts any convertible value in slot 2, so Lua can pass values of any type
		/// here. The true or false answer comes from CallLuaScript.IsNull.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int IsNull(IntPtr L) {
			LuaScriptMgr.CheckArgsCount(L, 2);
			CallLuaScript obj = (CallLuaScript)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CallLuaScript");
			System.Object arg0 = LuaScriptMgr.GetVarObject(L, 2);
			System.Boolean o = obj.IsNull(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		/// <summary>
		/// The (int) cast truncates toward zero, so 2.9 becomes 2 and -2.9 becomes -2. The callback
		/// returns to Lua only after obj.ThreadWait has returned.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int ThreadWait(IntPtr L) {
			LuaScriptMgr.CheckArgsCount(L, 2);
			CallLuaScript obj = (CallLuaScript)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CallLuaScript");
			System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			obj.ThreadWait(arg0);
			return 0;
		}

		/// <summary>
		/// Takes two vectors and an int; the int is truncated in the same way as in ThreadWait. The
		/// LuaRaycastHit result goes out through PushObject.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int GetRayCastHit(IntPtr L) {
			LuaScriptMgr.CheckArgsCount(L, 4);
			CallLuaScript obj = (CallLuaScript)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CallLuaScript");
			UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
			UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 3);
			System.Int32 arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
			ZenroZa.Game.LuaRaycastHit o = obj.GetRayCastHit(arg0,arg1,arg2);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}

		/// <summary>
		/// Like GetRayCastHit with a float added between the vectors and the int, making 5 slots in
		/// all.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int GetRayCastHit_dis(IntPtr L) {
			LuaScriptMgr.CheckArgsCount(L, 5);
			CallLuaScript obj = (CallLuaScript)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CallLuaScript");
			UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
			UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 3);
			System.Single arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
			System.Int32 arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
			ZenroZa.Game.LuaRaycastHit o = obj.GetRayCastHit_dis(arg0,arg1,arg2,arg3);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}

		/// <summary>
		/// Takes one vector, a float and an int, so 4 slots with self.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int GetRayCastHit_Down(IntPtr L) {
			LuaScriptMgr.CheckArgsCount(L, 4);
			CallLuaScript obj = (CallLuaScript)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CallLuaScript");
			UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
			System.Single arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
			System.Int32 arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
			ZenroZa.Game.LuaRaycastHit o = obj.GetRayCastHit_Down(arg0,arg1,arg2);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}

		/// <summary>
		/// Slot 2 is read as a Ray through GetRay, and slot 3 as a string. The result is pushed
		/// with PushObject, as in the other raycast callbacks.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int GetRayCastHitbyRay_dm(IntPtr L) {
			LuaScriptMgr.CheckArgsCount(L, 3);
			CallLuaScript obj = (CallLuaScript)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CallLuaScript");
			UnityEngine.Ray arg0 = LuaScriptMgr.GetRay(L, 2);
			System.String arg1 = LuaScriptMgr.GetLuaString(L, 3);
			ZenroZa.Game.LuaRaycastHit o = obj.GetRayCastHitbyRay_dm(arg0,arg1);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}

		/// <summary>
		/// Takes only a Ray after self. The LuaRaycastHit result is pushed with PushObject.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int GetRayCastHitbyRay(IntPtr L) {
			LuaScriptMgr.CheckArgsCount(L, 2);
			CallLuaScript obj = (CallLuaScript)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CallLuaScript");
			UnityEngine.Ray arg0 = LuaScriptMgr.GetRay(L, 2);
			ZenroZa.Game.LuaRaycastHit o = obj.GetRayCastHitbyRay(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}

		/// <summary>
		/// Takes a GameObject, a float narrowed from double, and an int truncated toward zero. It
		/// is void, so it returns 0.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int OnTakenDamage(IntPtr L) {
			LuaScriptMgr.CheckArgsCount(L, 4);
			CallLuaScript obj = (CallLuaScript)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CallLuaScript");
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
			System.Single arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
			System.Int32 arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
			obj.OnTakenDamage(arg0,arg1,arg2);
			return 0;
		}

		/// <summary>
		/// Int in, int out. A fractional Lua index such as 1.5 reaches the method as 1.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int GetInputTouch(IntPtr L) {
			LuaScriptMgr.CheckArgsCount(L, 2);
			CallLuaScript obj = (CallLuaScript)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CallLuaScript");
			System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			System.Int32 o = obj.GetInputTouch(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		/// <summary>
		/// The four string slots are passed through unchanged. Any conversion into the Color that
		/// is pushed back happens in CallLuaScript.SetColor.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int SetColor(IntPtr L) {
			LuaScriptMgr.CheckArgsCount(L, 5);
			CallLuaScript obj = (CallLuaScript)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CallLuaScript");
			System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
			System.String arg1 = LuaScriptMgr.GetLuaString(L, 3);
			System.String arg2 = LuaScriptMgr.GetLuaString(L, 4);
			System.String arg3 = LuaScriptMgr.GetLuaString(L, 5);
			UnityEngine.Color o = obj.SetColor(arg0,arg1,arg2,arg3);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		/// <summary>
		/// Takes a vector and three floats. The Collider array is returned through PushArray, like
		/// GetRenderers.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int SetBoomExplosion(IntPtr L) {
			LuaScriptMgr.CheckArgsCount(L, 5);
			CallLuaScript obj = (CallLuaScript)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CallLuaScript");
			UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
			System.Single arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
			System.Single arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
			System.Single arg3 = (float)LuaScriptMgr.GetNumber(L, 5);
			UnityEngine.Collider[] o = obj.SetBoomExplosion(arg0,arg1,arg2,arg3);
			LuaScriptMgr.PushArray(L, o);
			return 1;
		}

		/// <summary>
		/// Takes a GameObject; the Vector3 result is pushed with Push, as in the other callbacks
		/// that return a vector.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int GetMoudleSize(IntPtr L) {
			LuaScriptMgr.CheckArgsCount(L, 2);
			CallLuaScript obj = (CallLuaScript)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CallLuaScript");
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
			UnityEngine.Vector3 o = obj.GetMoudleSize(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		/// <summary>
		/// The only input is a string. The created GameObject is pushed as the single result.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int CreateGameObject(IntPtr L) {
			LuaScriptMgr.CheckArgsCount(L, 2);
			CallLuaScript obj = (CallLuaScript)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CallLuaScript");
			System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
			UnityEngine.GameObject o = obj.CreateGameObject(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		/// <summary>
		/// Slot 2 must be an AnimationClip; nothing is returned.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int CreateAnimationEvent(IntPtr L) {
			LuaScriptMgr.CheckArgsCount(L, 2);
			CallLuaScript obj = (CallLuaScript)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CallLuaScript");
			UnityEngine.AnimationClip arg0 = (UnityEngine.AnimationClip)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.AnimationClip));
			obj.CreateAnimationEvent(arg0);
			return 0;
		}

		/// <summary>
		/// Self only. It exposes the instance's AnimationEventCallBack so that Lua can call it
		/// directly.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int AnimationEventCallBack(IntPtr L) {
			LuaScriptMgr.CheckArgsCount(L, 1);
			CallLuaScript obj = (CallLuaScript)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CallLuaScript");
			obj.AnimationEventCallBack();
			return 0;
		}

		/// <summary>
		/// Returns a List rather than an array, so it goes out through PushObject, not the
		/// PushArray used for arrays elsewhere in this class.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int GetChildList(IntPtr L) {
			LuaScriptMgr.CheckArgsCount(L, 2);
			CallLuaScript obj = (CallLuaScript)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CallLuaScript");
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
			System.Collections.Generic.List<UnityEngine.GameObject> o = obj.GetChildList(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}

		/// <summary>
		/// Takes a GameObject and pushes a single GameObject result.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int GetChild(IntPtr L) {
			LuaScriptMgr.CheckArgsCount(L, 2);
			CallLuaScript obj = (CallLuaScript)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CallLuaScript");
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
			UnityEngine.GameObject o = obj.GetChild(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		/// <summary>
		/// Six slots: self, a GameObject, two vectors and two floats narrowed from double. A bool
		/// result is pushed.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int SetEffectFlyParabola(IntPtr L) {
			LuaScriptMgr.CheckArgsCount(L, 6);
			CallLuaScript obj = (CallLuaScript)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CallLuaScript");
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
			UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 3);
			UnityEngine.Vector3 arg2 = LuaScriptMgr.GetVector3(L, 4);
			System.Single arg3 = (float)LuaScriptMgr.GetNumber(L, 5);
			System.Single arg4 = (float)LuaScriptMgr.GetNumber(L, 6);
			System.Boolean o = obj.SetEffectFlyParabola(arg0,arg1,arg2,arg3,arg4);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		/// <summary>
		/// LayerMask is a struct and is pushed with PushValue. This is the only callback in the
		/// class that uses that helper.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int getLayerMask(IntPtr L) {
			LuaScriptMgr.CheckArgsCount(L, 2);
			CallLuaScript obj = (CallLuaScript)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CallLuaScript");
			System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
			UnityEngine.LayerMask o = obj.getLayerMask(arg0);
			LuaScriptMgr.PushValue(L, o);
			return 1;
		}

		/// <summary>
		/// The component kind is given as a string in slot 3. The Component that comes back is
		/// pushed as the result.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int SetComponent(IntPtr L) {
			LuaScriptMgr.CheckArgsCount(L, 3);
			CallLuaScript obj = (CallLuaScript)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CallLuaScript");
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
			System.String arg1 = LuaScriptMgr.GetLuaString(L, 3);
			UnityEngine.Component o = obj.SetComponent(arg0,arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		/// <summary>
		/// Self only. The returned MainSceneCameraCtrl is pushed to Lua.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int SetupMainSceneCameraFollow(IntPtr L) {
			LuaScriptMgr.CheckArgsCount(L, 1);
			CallLuaScript obj = (CallLuaScript)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CallLuaScript");
			MainSceneCameraCtrl o = obj.SetupMainSceneCameraFollow();
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		/// <summary>
		/// Self only, with the same shape as GetCameraFollow. Both push a CameraFollow.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int SetCameraFollow(IntPtr L) {
			LuaScriptMgr.CheckArgsCount(L, 1);
			CallLuaScript obj = (CallLuaScript)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CallLuaScript");
			CameraFollow o = obj.SetCameraFollow();
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		/// <summary>
		/// Self only. It pushes the CameraFollow returned by the instance method.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int GetCameraFollow(IntPtr L) {
			LuaScriptMgr.CheckArgsCount(L, 1);
			CallLuaScript obj = (CallLuaScript)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CallLuaScript");
			CameraFollow o = obj.GetCameraFollow();
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		/// <summary>
		/// Takes a centre vector and a float; the resulting Vector3 is pushed back.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int RandomPointOnNavMesh(IntPtr L) {
			LuaScriptMgr.CheckArgsCount(L, 3);
			CallLuaScript obj = (CallLuaScript)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CallLuaScript");
			UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
			System.Single arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
			UnityEngine.Vector3 o = obj.RandomPointOnNavMesh(arg0,arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		/// <summary>
		/// Takes a GameObject and a destination vector, and pushes the bool result.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int SetAutoRoutingDes(IntPtr L) {
			LuaScriptMgr.CheckArgsCount(L, 3);
			CallLuaScript obj = (CallLuaScript)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CallLuaScript");
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
			UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 3);
			System.Boolean o = obj.SetAutoRoutingDes(arg0,arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		/// <summary>
		/// Slot order is GameObject, float, float, Vector3. The two floats are narrowed from double
		/// before the call.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int IsInMatrix(IntPtr L) {
			LuaScriptMgr.CheckArgsCount(L, 5);
			CallLuaScript obj = (CallLuaScript)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CallLuaScript");
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
			System.Single arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
			System.Single arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
			UnityEngine.Vector3 arg3 = LuaScriptMgr.GetVector3(L, 5);
			System.Boolean o = obj.IsInMatrix(arg0,arg1,arg2,arg3);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		/// <summary>
		/// Same slot layout and conversions as IsInMatrix, forwarded to IsInSector instead.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int IsInSector(IntPtr L) {
			LuaScriptMgr.CheckArgsCount(L, 5);
			CallLuaScript obj = (CallLuaScript)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CallLuaScript");
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
			System.Single arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
			System.Single arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
			UnityEngine.Vector3 arg3 = LuaScriptMgr.GetVector3(L, 5);
			System.Boolean o = obj.IsInSector(arg0,arg1,arg2,arg3);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		/// <summary>
		/// Self only. It pushes the Vector3 held or computed by the instance.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int GetEndPos(IntPtr L) {
			LuaScriptMgr.CheckArgsCount(L, 1);
			CallLuaScript obj = (CallLuaScript)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CallLuaScript");
			UnityEngine.Vector3 o = obj.GetEndPos();
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		/// <summary>
		/// Takes a GameObject and a string, and returns nothing.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int ReplaceShader(IntPtr L) {
			LuaScriptMgr.CheckArgsCount(L, 3);
			CallLuaScript obj = (CallLuaScript)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CallLuaScript");
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
			System.String arg1 = LuaScriptMgr.GetLuaString(L, 3);
			obj.ReplaceShader(arg0,arg1);
			return 0;
		}

		/// <summary>
		/// The component kind is passed as a string in slot 3, not as a type argument. The
		/// Component found is pushed.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int GetComponentInChildren(IntPtr L) {
			LuaScriptMgr.CheckArgsCount(L, 3);
			CallLuaScript obj = (CallLuaScript)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CallLuaScript");
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
			System.String arg1 = LuaScriptMgr.GetLuaString(L, 3);
			UnityEngine.Component o = obj.GetComponentInChildren(arg0,arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		/// <summary>
		/// Slot 2 must be a UIGrid, and slot 3 a Lua function that is passed on as a LuaFunction
		/// object.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int RegisterUIGridRePositionEvent(IntPtr L) {
			LuaScriptMgr.CheckArgsCount(L, 3);
			CallLuaScript obj = (CallLuaScript)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CallLuaScript");
			UIGrid arg0 = (UIGrid)LuaScriptMgr.GetUnityObject(L, 2, typeof(UIGrid));
			LuaInterface.LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 3);
			obj.RegisterUIGridRePositionEvent(arg0,arg1);
			return 0;
		}

		/// <summary>
		/// Takes a GameObject and pushes the bool answer.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int IsSkinnedMeshRenderer(IntPtr L) {
			LuaScriptMgr.CheckArgsCount(L, 2);
			CallLuaScript obj = (CallLuaScript)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CallLuaScript");
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
			System.Boolean o = obj.IsSkinnedMeshRenderer(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

        /// <summary>
        /// Installed as the __eq metamethod, so Lua calls it for == only when the two operands are
        /// not already the same value. Both operands are fetched with GetLuaObject and cast with
        /// as, so a value that is not a UnityEngine.Object becomes null. The comparison then uses
        /// UnityEngine.Object's overloaded ==, under which a destroyed Unity object compares equal
        /// to null.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int Lua_Eq(IntPtr L)
        {
            // Exactly two operands are required. Unlike the other callbacks, slot 1 is not treated
            // as self.
            LuaScriptMgr.CheckArgsCount(L, 2);
            UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
            UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
            bool o = obj1 == obj2;
            LuaScriptMgr.Push(L, o);
            return 1;
        }
}
