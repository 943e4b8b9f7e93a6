// Stand-in for uLua's LuaInterface native layer: the Lua C calls, types and attributes the wraps use, over KeraLua.
using System;

namespace LuaInterface
{
    public enum LuaTypes
    {
        LUA_TTABLE = 5,
        LUA_TFUNCTION = 6,
    }

    public delegate int LuaCSFunction(IntPtr luaState);

    public class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type t)
        {
        }
    }

    // Thrown by luaL_error and the argument checks; the dispatcher turns it into a Lua error.
    internal class LuaScriptException : Exception
    {
        public LuaScriptException(string message) : base(message)
        {
        }
    }

    public static class LuaDLL
    {
        // Never returns: the exception unwinds the C# callback and the dispatcher raises it in Lua.
        public static int luaL_error(IntPtr luaState, string message)
        {
            throw new LuaScriptException(message);
        }

        public static int lua_gettop(IntPtr luaState)
        {
            return LuaScriptMgr.LuaOf(luaState).GetTop();
        }

        public static LuaTypes lua_type(IntPtr luaState, int index)
        {
            return (LuaTypes)(int)LuaScriptMgr.LuaOf(luaState).Type(index);
        }

        public static double lua_tonumber(IntPtr luaState, int index)
        {
            return LuaScriptMgr.LuaOf(luaState).ToNumber(index);
        }

        public static bool lua_toboolean(IntPtr luaState, int index)
        {
            return LuaScriptMgr.LuaOf(luaState).ToBoolean(index);
        }
    }
}
