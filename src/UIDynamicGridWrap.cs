/*
 * Exposes UIDynamicGrid to Lua through the LuaInterface binding layer. Register collects method
 * wrappers and field accessors and hands them to LuaScriptMgr.RegisterLib under the Lua name
 * "UIDynamicGrid". Every callback takes the Lua state L, reads its arguments from the Lua stack
 * with the grid at index 1, calls the matching member, and returns how many values it pushed back.
 * Field getters and setters share one guard: when index 1 does not resolve to a grid they raise a
 * Lua error whose wording depends on whether a table or some other value was indexed. Setters read
 * the new value from stack index 3.
 */
using System;
using LuaInterface;

public class UIDynamicGridWrap
{
	/// <summary>
	/// Cached once per process and handed back to Lua by GetClassType.
	/// </summary>
	private static Type classType = typeof(UIDynamicGrid);

	/// <summary>
	/// Each name string below is the key Lua scripts use, so renaming one here changes the
	/// script-visible API even if the C# member keeps its name.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// "New" is bound to a callback that only raises an error, so Lua cannot construct a grid;
		// "__eq" routes Lua's == operator on grid values through Lua_Eq.
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("CreateCellsIfNeed", new LuaCSFunction(CreateCellsIfNeed)),
			new LuaMethod("Destroy", new LuaCSFunction(Destroy)),
			new LuaMethod("Reposition", new LuaCSFunction(Reposition)),
			new LuaMethod("GetCell", new LuaCSFunction(GetCell)),
			new LuaMethod("UpdateAll", new LuaCSFunction(UpdateAll)),
			new LuaMethod("UpdateCell", new LuaCSFunction(UpdateCell)),
			new LuaMethod("MoveCells", new LuaCSFunction(MoveCells)),
			new LuaMethod("ScrollTo", new LuaCSFunction(ScrollTo)),
			new LuaMethod("InFirstLine", new LuaCSFunction(InFirstLine)),
			new LuaMethod("New", new LuaCSFunction(_CreateUIDynamicGrid)),
			new LuaMethod("GetClassType", new LuaCSFunction(GetClassType)),
			new LuaMethod("__eq", new LuaCSFunction(Lua_Eq)),
		};

		// A null setter makes the field read-only from Lua: childrenCount, startIndex and endIndex
		// can be read but assigning them has no setter to call.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("onUpdateItem", new LuaCSFunction(get_onUpdateItem), new LuaCSFunction(set_onUpdateItem)),
			new LuaField("onItemAdded", new LuaCSFunction(get_onItemAdded), new LuaCSFunction(set_onItemAdded)),
			new LuaField("cellItem", new LuaCSFunction(get_cellItem), new LuaCSFunction(set_cellItem)),
			new LuaField("colsLimit", new LuaCSFunction(get_colsLimit), new LuaCSFunction(set_colsLimit)),
			new LuaField("rowsLimit", new LuaCSFunction(get_rowsLimit), new LuaCSFunction(set_rowsLimit)),
			new LuaField("autoReposition", new LuaCSFunction(get_autoReposition), new LuaCSFunction(set_autoReposition)),
			new LuaField("isDragFinishFit", new LuaCSFunction(get_isDragFinishFit), new LuaCSFunction(set_isDragFinishFit)),
			new LuaField("recycleCallback", new LuaCSFunction(get_recycleCallback), new LuaCSFunction(set_recycleCallback)),
			new LuaField("childrenCount", new LuaCSFunction(get_childrenCount), null),
			new LuaField("cellPrefabPath", new LuaCSFunction(get_cellPrefabPath), new LuaCSFunction(set_cellPrefabPath)),
			new LuaField("itemsCount", new LuaCSFunction(get_itemsCount), new LuaCSFunction(set_itemsCount)),
			new LuaField("startIndex", new LuaCSFunction(get_startIndex), null),
			new LuaField("endIndex", new LuaCSFunction(get_endIndex), null),
		};

		// typeof(UIGrid) is passed as the final argument alongside the grid's own type, the
		// methods and the fields.
		LuaScriptMgr.RegisterLib(L, "UIDynamicGrid", typeof(UIDynamicGrid), methods, fields, typeof(UIGrid));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUIDynamicGrid(IntPtr L)
	{
		// luaL_error raises a Lua error and does not return to this code, so the return 0 below
		// only satisfies the C# compiler.
		LuaDLL.luaL_error(L, "UIDynamicGrid class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the System.Type object itself, one result.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_onUpdateItem(IntPtr L)
	{
		// GetLuaObject resolves stack index 1 to a managed object; the explicit cast passes null
		// through but throws if a different managed type is found there.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIDynamicGrid obj = (UIDynamicGrid)o;

		// This guard recurs in every getter and setter: a table at index 1 means a Lua table was
		// indexed with this member name, anything else is reported as indexing nil; either error
		// aborts before obj is dereferenced.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name onUpdateItem");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index onUpdateItem on a nil value");
			}
		}

		// Pushes whatever the field holds, which may be null if no handler has been assigned.
		LuaScriptMgr.Push(L, obj.onUpdateItem);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_onItemAdded(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIDynamicGrid obj = (UIDynamicGrid)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name onItemAdded");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index onItemAdded on a nil value");
			}
		}

		// Same guard and push pattern as onUpdateItem, for the onItemAdded field.
		LuaScriptMgr.Push(L, obj.onItemAdded);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_cellItem(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIDynamicGrid obj = (UIDynamicGrid)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name cellItem");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index cellItem on a nil value");
			}
		}

		// Pushes the stored GameObject reference, one result.
		LuaScriptMgr.Push(L, obj.cellItem);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_colsLimit(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIDynamicGrid obj = (UIDynamicGrid)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name colsLimit");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index colsLimit on a nil value");
			}
		}

		// The int is pushed to Lua as a number.
		LuaScriptMgr.Push(L, obj.colsLimit);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_rowsLimit(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIDynamicGrid obj = (UIDynamicGrid)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name rowsLimit");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index rowsLimit on a nil value");
			}
		}

		// The int is pushed to Lua as a number.
		LuaScriptMgr.Push(L, obj.rowsLimit);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_autoReposition(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIDynamicGrid obj = (UIDynamicGrid)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name autoReposition");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index autoReposition on a nil value");
			}
		}

		// Pushed as a Lua boolean.
		LuaScriptMgr.Push(L, obj.autoReposition);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isDragFinishFit(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIDynamicGrid obj = (UIDynamicGrid)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isDragFinishFit");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isDragFinishFit on a nil value");
			}
		}

		// Pushed as a Lua boolean.
		LuaScriptMgr.Push(L, obj.isDragFinishFit);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_recycleCallback(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIDynamicGrid obj = (UIDynamicGrid)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name recycleCallback");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index recycleCallback on a nil value");
			}
		}

		// Pushes the stored Action<Transform>; when it was set from a Lua function this is the C#
		// wrapper lambda built in set_recycleCallback, not the original Lua function.
		LuaScriptMgr.Push(L, obj.recycleCallback);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_childrenCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIDynamicGrid obj = (UIDynamicGrid)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name childrenCount");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index childrenCount on a nil value");
			}
		}

		// Read-only from Lua, since Register gives this field no setter.
		LuaScriptMgr.Push(L, obj.childrenCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_cellPrefabPath(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIDynamicGrid obj = (UIDynamicGrid)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name cellPrefabPath");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index cellPrefabPath on a nil value");
			}
		}

		// Pushes the string, which may be null if never set.
		LuaScriptMgr.Push(L, obj.cellPrefabPath);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_itemsCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIDynamicGrid obj = (UIDynamicGrid)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name itemsCount");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index itemsCount on a nil value");
			}
		}

		// Pushes the current item count as a Lua number.
		LuaScriptMgr.Push(L, obj.itemsCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_startIndex(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIDynamicGrid obj = (UIDynamicGrid)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name startIndex");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index startIndex on a nil value");
			}
		}

		// Read-only from Lua; no setter is registered for startIndex.
		LuaScriptMgr.Push(L, obj.startIndex);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_endIndex(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIDynamicGrid obj = (UIDynamicGrid)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name endIndex");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index endIndex on a nil value");
			}
		}

		// Read-only from Lua; no setter is registered for endIndex.
		LuaScriptMgr.Push(L, obj.endIndex);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_onUpdateItem(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIDynamicGrid obj = (UIDynamicGrid)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name onUpdateItem");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index onUpdateItem on a nil value");
			}
		}

		// The Lua function at index 3 is stored directly as a LuaFunction, unlike recycleCallback,
		// whose value is wrapped in a C# delegate.
		obj.onUpdateItem = LuaScriptMgr.GetLuaFunction(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_onItemAdded(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIDynamicGrid obj = (UIDynamicGrid)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name onItemAdded");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index onItemAdded on a nil value");
			}
		}

		// Same direct LuaFunction storage as onUpdateItem.
		obj.onItemAdded = LuaScriptMgr.GetLuaFunction(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_cellItem(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIDynamicGrid obj = (UIDynamicGrid)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name cellItem");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index cellItem on a nil value");
			}
		}

		// GetUnityObject reads index 3 expecting a GameObject; the result is cast and stored as
		// the cell template reference.
		obj.cellItem = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_colsLimit(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIDynamicGrid obj = (UIDynamicGrid)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name colsLimit");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index colsLimit on a nil value");
			}
		}

		// The Lua number is truncated toward zero by the int cast, so 3.9 becomes 3 and -2.5
		// becomes -2.
		obj.colsLimit = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_rowsLimit(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIDynamicGrid obj = (UIDynamicGrid)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name rowsLimit");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index rowsLimit on a nil value");
			}
		}

		// Same truncation as colsLimit: 4.7 stores 4.
		obj.rowsLimit = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_autoReposition(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIDynamicGrid obj = (UIDynamicGrid)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name autoReposition");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index autoReposition on a nil value");
			}
		}

		// Reads index 3 as a boolean and stores it unchanged.
		obj.autoReposition = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isDragFinishFit(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIDynamicGrid obj = (UIDynamicGrid)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isDragFinishFit");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isDragFinishFit on a nil value");
			}
		}

		// Reads index 3 as a boolean and stores it unchanged.
		obj.isDragFinishFit = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_recycleCallback(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIDynamicGrid obj = (UIDynamicGrid)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name recycleCallback");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index recycleCallback on a nil value");
			}
		}

		// The delegate type is Action<Transform>, so the value at index 3 is handled by its Lua
		// type: a Lua function is wrapped, anything else is expected to already be a managed
		// delegate.
		LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

		if (funcType3 != LuaTypes.LUA_TFUNCTION)
		{
			// Non-function path: GetNetObject fetches index 3 as a managed object of the requested
			// type, for example a delegate created on the C# side and passed through Lua.
			obj.recycleCallback = (System.Action<UnityEngine.Transform>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action<UnityEngine.Transform>));
		}
		else
		{
			// Converts the Lua function at index 3 into a LuaFunction handle that the lambda below
			// captures and keeps alive.
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// Each invocation runs through the protected-call sequence: BeginPCall records the
			// stack top, the Transform is pushed as the single argument, PCall runs with one
			// argument counted from that top, and EndPCall restores the stack so nothing is left
			// behind. The lambda also captures L from this setter call and uses that same state
			// pointer whenever the grid fires the callback later.
			obj.recycleCallback = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_cellPrefabPath(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIDynamicGrid obj = (UIDynamicGrid)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name cellPrefabPath");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index cellPrefabPath on a nil value");
			}
		}

		// Reads index 3 as a string and stores it as the prefab path.
		obj.cellPrefabPath = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_itemsCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIDynamicGrid obj = (UIDynamicGrid)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name itemsCount");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index itemsCount on a nil value");
			}
		}

		// The int cast truncates, so assigning 10.8 from Lua stores 10.
		obj.itemsCount = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateCellsIfNeed(IntPtr L)
	{
		// Two arguments are required, the grid as self plus the flag, which matches a Lua call
		// written grid:CreateCellsIfNeed(flag); any other count raises a Lua error.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// GetUnityObjectSelf checks that index 1 is a UIDynamicGrid, with the type name used in
		// its error message.
		UIDynamicGrid obj = (UIDynamicGrid)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIDynamicGrid");
		System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.CreateCellsIfNeed(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Destroy(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIDynamicGrid obj = (UIDynamicGrid)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIDynamicGrid");
		// The boolean argument is forwarded unchanged to the grid's Destroy.
		System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.Destroy(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Reposition(IntPtr L)
	{
		// Only self is allowed; passing any extra argument fails the count check.
		LuaScriptMgr.CheckArgsCount(L, 1);
		UIDynamicGrid obj = (UIDynamicGrid)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIDynamicGrid");
		obj.Reposition();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCell(IntPtr L)
	{
		// Self plus the integer index are required.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIDynamicGrid obj = (UIDynamicGrid)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIDynamicGrid");
		// The index is truncated by the int cast, so 2.9 requests cell 2.
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		UnityEngine.Transform o = obj.GetCell(arg0);
		// Pushes the returned Transform, which may be null, as one result.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UpdateAll(IntPtr L)
	{
		// Only self is allowed, so grid:UpdateAll() is the only accepted form.
		LuaScriptMgr.CheckArgsCount(L, 1);
		UIDynamicGrid obj = (UIDynamicGrid)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIDynamicGrid");
		obj.UpdateAll();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UpdateCell(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIDynamicGrid obj = (UIDynamicGrid)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIDynamicGrid");
		// The cell argument must resolve to a Transform at index 2.
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
		obj.UpdateCell(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MoveCells(IntPtr L)
	{
		// Only self is allowed, so grid:MoveCells() is the only accepted form.
		LuaScriptMgr.CheckArgsCount(L, 1);
		UIDynamicGrid obj = (UIDynamicGrid)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIDynamicGrid");
		obj.MoveCells();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ScrollTo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIDynamicGrid obj = (UIDynamicGrid)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIDynamicGrid");
		// The target index is truncated by the int cast before the grid scrolls to it.
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.ScrollTo(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InFirstLine(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIDynamicGrid obj = (UIDynamicGrid)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIDynamicGrid");
		// The Transform to test is read from index 2.
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
		System.Boolean o = obj.InFirstLine(arg0);
		// Pushes the result as a Lua boolean, one return value.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as casts yield null for values that are not UnityEngine.Object, so comparing two
		// such values gives true.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// UnityEngine.Object overloads ==, so a destroyed Unity object compares equal to null here
		// rather than by plain reference identity.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
