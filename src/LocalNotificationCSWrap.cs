/*
 * Exposes the static notification calls of LocalNotificationCS to Lua. Register binds six send and
 * cancel methods, a constructor and one static boolean field under "LocalNotificationCS", with
 * object as the base type. The method callbacks take no self, so argument 1 is the first real
 * parameter. Each callback checks the argument count before reading any value, then reads numbers,
 * strings and booleans by position and forwards them in that order.
 */
using System;
using LuaInterface;

public class LocalNotificationCSWrap
{
	static Type classType = typeof(LocalNotificationCS);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("SendNotification", SendNotification),
			new LuaMethod("SendRepeatingNotification", SendRepeatingNotification),
			new LuaMethod("SendNotificationCustom", SendNotificationCustom),
			new LuaMethod("SendRepeatingNotificationCustom", SendRepeatingNotificationCustom),
			new LuaMethod("CancelNotification", CancelNotification),
			new LuaMethod("CancelAllNotifications", CancelAllNotifications),
			new LuaMethod("New", _CreateLocalNotificationCS),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("NotificationStatus", get_NotificationStatus, set_NotificationStatus),
		};

		LuaScriptMgr.RegisterLib(L, "LocalNotificationCS", typeof(LocalNotificationCS), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateLocalNotificationCS(IntPtr L)
	{
		// New accepts only a call with no arguments; any other count reaches luaL_error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			LocalNotificationCS obj = new LocalNotificationCS();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: LocalNotificationCS.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NotificationStatus(IntPtr L)
	{
		// NotificationStatus is static, so the getter reads no instance from the stack.
		LuaScriptMgr.Push(L, LocalNotificationCS.NotificationStatus);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_NotificationStatus(IntPtr L)
	{
		// The value comes from slot 3, the same slot the instance setters use, even though no
		// instance is read here.
		LocalNotificationCS.NotificationStatus = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SendNotification(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 6);
		// Lua numbers arrive as doubles, and the casts truncate toward zero, so 3.9 becomes 3.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		long arg1 = (long)LuaScriptMgr.GetNumber(L, 2);
		string arg2 = LuaScriptMgr.GetLuaString(L, 3);
		string arg3 = LuaScriptMgr.GetLuaString(L, 4);
		string arg4 = LuaScriptMgr.GetLuaString(L, 5);
		string arg5 = LuaScriptMgr.GetLuaString(L, 6);
		LocalNotificationCS.SendNotification(arg0, arg1, arg2, arg3, arg4, arg5);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SendRepeatingNotification(IntPtr L)
	{
		// Seven slots: an int, two longs and then four strings, passed on in the same order.
		LuaScriptMgr.CheckArgsCount(L, 7);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		long arg1 = (long)LuaScriptMgr.GetNumber(L, 2);
		long arg2 = (long)LuaScriptMgr.GetNumber(L, 3);
		string arg3 = LuaScriptMgr.GetLuaString(L, 4);
		string arg4 = LuaScriptMgr.GetLuaString(L, 5);
		string arg5 = LuaScriptMgr.GetLuaString(L, 6);
		string arg6 = LuaScriptMgr.GetLuaString(L, 7);
		LocalNotificationCS.SendRepeatingNotification(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SendNotificationCustom(IntPtr L)
	{
		// Ten slots: six values laid out as in SendNotification, then three booleans and an enum.
		LuaScriptMgr.CheckArgsCount(L, 10);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		long arg1 = (long)LuaScriptMgr.GetNumber(L, 2);
		string arg2 = LuaScriptMgr.GetLuaString(L, 3);
		string arg3 = LuaScriptMgr.GetLuaString(L, 4);
		string arg4 = LuaScriptMgr.GetLuaString(L, 5);
		string arg5 = LuaScriptMgr.GetLuaString(L, 6);
		bool arg6 = LuaScriptMgr.GetBoolean(L, 7);
		bool arg7 = LuaScriptMgr.GetBoolean(L, 8);
		bool arg8 = LuaScriptMgr.GetBoolean(L, 9);
		// Slot 10 must hold a NotificationExecuteMode value coming from C#. It is unboxed through
		// int before the cast to the enum.
		LocalNotificationCS.NotificationExecuteMode arg9 = (LocalNotificationCS.NotificationExecuteMode)(int)LuaScriptMgr.GetNetObject(L, 10, typeof(LocalNotificationCS.NotificationExecuteMode));
		LocalNotificationCS.SendNotificationCustom(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SendRepeatingNotificationCustom(IntPtr L)
	{
		// This call also uses ten slots but has a different layout from SendNotificationCustom. It
		// has a second long in slot 3, four strings and three trailing booleans, and it has no
		// enum.
		LuaScriptMgr.CheckArgsCount(L, 10);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		long arg1 = (long)LuaScriptMgr.GetNumber(L, 2);
		long arg2 = (long)LuaScriptMgr.GetNumber(L, 3);
		string arg3 = LuaScriptMgr.GetLuaString(L, 4);
		string arg4 = LuaScriptMgr.GetLuaString(L, 5);
		string arg5 = LuaScriptMgr.GetLuaString(L, 6);
		string arg6 = LuaScriptMgr.GetLuaString(L, 7);
		bool arg7 = LuaScriptMgr.GetBoolean(L, 8);
		bool arg8 = LuaScriptMgr.GetBoolean(L, 9);
		bool arg9 = LuaScriptMgr.GetBoolean(L, 10);
		LocalNotificationCS.SendRepeatingNotificationCustom(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CancelNotification(IntPtr L)
	{
		// The only argument is the int that is passed to CancelNotification.
		LuaScriptMgr.CheckArgsCount(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		LocalNotificationCS.CancelNotification(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CancelAllNotifications(IntPtr L)
	{
		// CancelAllNotifications takes no arguments, so any argument at all fails the count check.
		LuaScriptMgr.CheckArgsCount(L, 0);
		LocalNotificationCS.CancelAllNotifications();
		return 0;
	}
}
