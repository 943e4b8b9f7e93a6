/*
 * Exposes the UILabelTextIDConfig component to Lua scripts by registering a library of static
 * callbacks. Register builds the tables of methods and fields and hands them to LuaScriptMgr. Each
 * callback reads its arguments from the Lua stack and pushes its results back. The integer each
 * callback returns is the number of values it pushed.
 */
using System;
using LuaInterface;

public class UILabelTextIDConfigWrap {
    public static void Register(IntPtr L) {
        // The names in this table are the keys Lua code uses. "New" is mapped to a callback that
        // only raises an error, and "__eq" supplies the equality metamethod.
        LuaMethod[] luaMethodArray = new LuaMethod[4] {
            new LuaMethod("GetTextId", new LuaCSFunction(GetTextId)),
            new LuaMethod("New", new LuaCSFunction(_CreateUILabelTextIDConfig)),
            new LuaMethod("GetClassType", new LuaCSFunction(GetClassType)),
            new LuaMethod("__eq", new LuaCSFunction(Lua_Eq))
        };
        LuaField[] luaFieldArray = new LuaField[1] {
            new LuaField("textID", new LuaCSFunction(get_textID), new LuaCSFunction(set_textID))
        };
        // MonoBehaviour is passed as the base type for the registered class.
        LuaScriptMgr.RegisterLib(L, "UILabelTextIDConfig", typeof(UILabelTextIDConfig), luaMethodArray, luaFieldArray, typeof(UnityEngine.MonoBehaviour));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateUILabelTextIDConfig(IntPtr L) {
        // Instances come only from existing components, so any Lua call to New fails.
        LuaDLL.luaL_error(L, "UILabelTextIDConfig class does not have a constructor function");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L) {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    static Type classType = typeof(UILabelTextIDConfig);

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_textID(IntPtr L) {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);
        UILabelTextIDConfig UILabelTextIDConfig = (UILabelTextIDConfig)obj;
        // A table at index 1 means a script looked up an unknown field. Any other value means it
        // indexed nil.
        if (UILabelTextIDConfig == null) {
            LuaTypes luaType = LuaDLL.lua_type(L, 1);
            if (luaType == LuaTypes.LUA_TTABLE) {
                LuaDLL.luaL_error(L, "unknown member name textID");
            }
            else {
                LuaDLL.luaL_error(L, "attempt to index textID on a nil value");
            }
        }
        LuaScriptMgr.Push(L, UILabelTextIDConfig.textID);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_textID(IntPtr L) {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);
        UILabelTextIDConfig UILabelTextIDConfig = (UILabelTextIDConfig)obj;
        if (UILabelTextIDConfig == null) {
            LuaTypes luaType = LuaDLL.lua_type(L, 1);
            if (luaType == LuaTypes.LUA_TTABLE) {
                LuaDLL.luaL_error(L, "unknown member name textID");
            }
            else {
                LuaDLL.luaL_error(L, "attempt to index textID on a nil value");
            }
        }
        // Index 3 is used because a field assignment passes the object, the key and then the
        // value.
        UILabelTextIDConfig.textID = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetTextId(IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 1);
        var obj = (UILabelTextIDConfig)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UILabelTextIDConfig");
        var o = obj.GetTextId();
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Lua_Eq(IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 2);
        UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
        UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
        // Arguments that are not UnityEngine.Object become null through the as cast. Unity's own
        // == operator then compares the two results.
        bool o = obj1 == obj2;
        LuaScriptMgr.Push(L, o);
        return 1;
    }
}
