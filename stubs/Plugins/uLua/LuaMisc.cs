// Stand-in for uLua's registration structs, NoToLua attribute, LuaStringBuffer and Debugger log class.
using System;
using LuaInterface;

public struct LuaMethod
{
    public string name;
    public LuaCSFunction func;

    public LuaMethod(string str, LuaCSFunction f)
    {
        name = str;
        func = f;
    }
}

public struct LuaField
{
    public string name;
    public LuaCSFunction getter;
    public LuaCSFunction setter;

    public LuaField(string str, LuaCSFunction g, LuaCSFunction s)
    {
        name = str;
        getter = g;
        setter = s;
    }
}

public class NoToLuaAttribute : Attribute
{
}

// A Lua string carried as raw bytes (binary-safe), both ways.
public class LuaStringBuffer
{
    public byte[] buffer;

    public LuaStringBuffer(byte[] buf)
    {
        buffer = buf;
    }
}

public static class Debugger
{
    public static void LogError(string str, params object[] args)
    {
        UnityEngine.Debug.LogError(string.Format(str, args));
    }
}
