/*
 * Exposes Framework.NetMsg to Lua through LuaInterface. Register builds tables of static callbacks
 * and field accessors and passes them to LuaScriptMgr.RegisterLib under the name
 * "Framework.NetMsg". Each callback reads its arguments from the Lua stack L, calls the matching
 * NetMsg member, pushes any result and returns the number of values it pushed. Instance wrappers
 * expect the NetMsg in stack slot 1, while the static converters expect a byte array there.
 * Register must run on a Lua state before scripts can use these names.
 */
using System;
using LuaInterface;

public class Framework_NetMsgWrap
{
	/// <summary>
	/// Cached so GetClassType can push the same Type object on every call.
	/// </summary>
	private static System.Type classType = typeof(Framework.NetMsg);

	public static void Register(System.IntPtr L)
	{
		// Each string is the key Lua scripts call; "New" is mapped to the constructor wrapper
		// rather than to a NetMsg method.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("IdNetworkOrderBytes", IdNetworkOrderBytes),
			new LuaMethod("SeqNumberNetworkOrderBytes", SeqNumberNetworkOrderBytes),
			new LuaMethod("ContentLengthNetworkOrderBytes", ContentLengthNetworkOrderBytes),
			new LuaMethod("MakeNetMsgBytes", MakeNetMsgBytes),
			new LuaMethod("ContentLengthBytesToContentLength", ContentLengthBytesToContentLength),
			new LuaMethod("MsgIdBytesToMsgId", MsgIdBytesToMsgId),
			new LuaMethod("SNBytesToSN", SNBytesToSN),
			new LuaMethod("GetLuaStringBuffer", GetLuaStringBuffer),
			new LuaMethod("New", _CreateFramework_NetMsg),
			new LuaMethod("GetClassType", GetClassType),
		};

		// A null setter makes the field read-only from Lua. HeaderIdentifierBytes is the only
		// writable entry, and since it is static on NetMsg, an assignment from Lua changes the
		// value every later read sees.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("HEADER_IDENTIFIER_SIZE", get_HEADER_IDENTIFIER_SIZE, null),
			new LuaField("HEADER_LENGTH_SIZE", get_HEADER_LENGTH_SIZE, null),
			new LuaField("HEADER_MSG_ID_SIZE", get_HEADER_MSG_ID_SIZE, null),
			new LuaField("HEADER_MSG_SN_SIZE", get_HEADER_MSG_SN_SIZE, null),
			new LuaField("HeaderIdentifierBytes", get_HeaderIdentifierBytes, set_HeaderIdentifierBytes),
			new LuaField("ID", get_ID, null),
			new LuaField("Content", get_Content, null),
			new LuaField("SeqNumber", get_SeqNumber, null),
		};

		// System.Object is given as the base type.
		LuaScriptMgr.RegisterLib(L, "Framework.NetMsg", typeof(Framework.NetMsg), regs, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFramework_NetMsg(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Only the exact three-argument form is accepted; any other count raises a Lua error with
		// the message below.
		if (count == 3)
		{
			// Lua numbers are truncated by the int cast, so 3.7 becomes 3.
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			byte[] arg1 = LuaScriptMgr.GetArrayNumber<byte>(L, 2);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
			Framework.NetMsg obj = new Framework.NetMsg(arg0,arg1,arg2);
			LuaScriptMgr.PushObject(L, obj);
			// One value, the new NetMsg, was pushed.
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: Framework.NetMsg.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HEADER_IDENTIFIER_SIZE(IntPtr L)
	{
		LuaScriptMgr.Push(L, Framework.NetMsg.HEADER_IDENTIFIER_SIZE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HEADER_LENGTH_SIZE(IntPtr L)
	{
		LuaScriptMgr.Push(L, Framework.NetMsg.HEADER_LENGTH_SIZE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HEADER_MSG_ID_SIZE(IntPtr L)
	{
		LuaScriptMgr.Push(L, Framework.NetMsg.HEADER_MSG_ID_SIZE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HEADER_MSG_SN_SIZE(IntPtr L)
	{
		LuaScriptMgr.Push(L, Framework.NetMsg.HEADER_MSG_SN_SIZE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HeaderIdentifierBytes(IntPtr L)
	{
		LuaScriptMgr.PushArray(L, Framework.NetMsg.HeaderIdentifierBytes);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ID(IntPtr L)
	{
		// Slot 1 holds the receiver for instance property reads.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.NetMsg obj = (Framework.NetMsg)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// A table in slot 1 means the name was looked up on a plain Lua table, so the error
			// names an unknown member instead of a nil index.
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ID on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Content(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.NetMsg obj = (Framework.NetMsg)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Content");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Content on a nil value");
			}
		}

		// Content is a byte array, so it is pushed as a Lua array instead of a single value.
		LuaScriptMgr.PushArray(L, obj.Content);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SeqNumber(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.NetMsg obj = (Framework.NetMsg)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SeqNumber");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SeqNumber on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.SeqNumber);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HeaderIdentifierBytes(IntPtr L)
	{
		// A property setter finds the assigned value in stack slot 3, not slot 1, and pushes
		// nothing back.
		Framework.NetMsg.HeaderIdentifierBytes = LuaScriptMgr.GetArrayNumber<byte>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IdNetworkOrderBytes(IntPtr L)
	{
		// Exactly one argument, the receiver, is allowed; GetNetObjectSelf then fetches it from
		// slot 1, checked against the "Framework.NetMsg" type name.
		LuaScriptMgr.CheckArgsCount(L, 1);
		Framework.NetMsg obj = (Framework.NetMsg)LuaScriptMgr.GetNetObjectSelf(L, 1, "Framework.NetMsg");
		byte[] o = obj.IdNetworkOrderBytes();
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SeqNumberNetworkOrderBytes(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Framework.NetMsg obj = (Framework.NetMsg)LuaScriptMgr.GetNetObjectSelf(L, 1, "Framework.NetMsg");
		byte[] o = obj.SeqNumberNetworkOrderBytes();
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ContentLengthNetworkOrderBytes(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Framework.NetMsg obj = (Framework.NetMsg)LuaScriptMgr.GetNetObjectSelf(L, 1, "Framework.NetMsg");
		byte[] o = obj.ContentLengthNetworkOrderBytes();
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MakeNetMsgBytes(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Framework.NetMsg obj = (Framework.NetMsg)LuaScriptMgr.GetNetObjectSelf(L, 1, "Framework.NetMsg");
		// The byte[] built by MakeNetMsgBytes is handed to Lua as an array, the same way as the
		// other byte-returning wrappers.
		byte[] o = obj.MakeNetMsgBytes();
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ContentLengthBytesToContentLength(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The Lua array in slot 1 is converted element by element into a byte[] before the static
		// converter runs, and its int result goes back as a Lua number.
		byte[] arg0 = LuaScriptMgr.GetArrayNumber<byte>(L, 1);
		int o = Framework.NetMsg.ContentLengthBytesToContentLength(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MsgIdBytesToMsgId(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		byte[] arg0 = LuaScriptMgr.GetArrayNumber<byte>(L, 1);
		int o = Framework.NetMsg.MsgIdBytesToMsgId(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SNBytesToSN(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		byte[] arg0 = LuaScriptMgr.GetArrayNumber<byte>(L, 1);
		int o = Framework.NetMsg.SNBytesToSN(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLuaStringBuffer(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Framework.NetMsg obj = (Framework.NetMsg)LuaScriptMgr.GetNetObjectSelf(L, 1, "Framework.NetMsg");
		// Unlike the other wrappers, this result is pushed as a LuaStringBuffer object rather than
		// as an array.
		LuaStringBuffer o = obj.GetLuaStringBuffer();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
