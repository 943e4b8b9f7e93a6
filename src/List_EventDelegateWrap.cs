/// <summary>
/// Exposes System.Collections.Generic.List&lt;EventDelegate&gt; to Lua as a library table named
/// List_EventDelegate. Register passes the callback table and the Capacity and Count accessors to
/// LuaScriptMgr.RegisterLib. Each later Lua call enters one static callback. The callback reads the
/// list from stack slot 1 and its arguments from the slots after it, calls the matching List
/// member, and returns the number of values it pushed. Overloads are chosen by stack size, self
/// included. A Lua function given where a predicate, action or comparison is expected is wrapped in
/// a delegate that calls back into Lua for each element. Indices pass through unchanged, so they
/// stay zero-based.
/// </summary>
public class List_EventDelegateWrap
{
	public List_EventDelegateWrap()
	{
    }
	/// <summary>
	/// The System.Type that GetClassType pushes back to Lua. It is the same type that Register
	/// hands to RegisterLib.
	/// </summary>
	static System.Type classType = typeof(System.Collections.Generic.List<EventDelegate>);
	/// <summary>
	/// Builds the name-to-callback table and the property table. It passes both to RegisterLib
	/// together with the wrapped list type and System.Object as the base type. Scripts can reach
	/// List_EventDelegate in a Lua state only after this has run for that state.
	/// </summary>
	public static void Register(System.IntPtr L)
	{
		// Each entry maps a Lua-visible name to one callback in this class. "New" is the
		// constructor. "get_Item" and "set_Item" expose the list indexer as ordinary methods, so a
		// script reads and writes elements through method calls that take a zero-based index.
		LuaMethod[] regs = new LuaMethod[]{
			new LuaMethod("Add", Add),
			new LuaMethod("AddRange", AddRange),
			new LuaMethod("AsReadOnly", AsReadOnly),
			new LuaMethod("BinarySearch", BinarySearch),
			new LuaMethod("Clear", Clear),
			new LuaMethod("Contains", Contains),
			new LuaMethod("CopyTo", CopyTo),
			new LuaMethod("Exists", Exists),
			new LuaMethod("Find", Find),
			new LuaMethod("FindAll", FindAll),
			new LuaMethod("FindIndex", FindIndex),
			new LuaMethod("FindLast", FindLast),
			new LuaMethod("FindLastIndex", FindLastIndex),
			new LuaMethod("ForEach", ForEach),
			new LuaMethod("GetEnumerator", GetEnumerator),
			new LuaMethod("GetRange", GetRange),
			new LuaMethod("IndexOf", IndexOf),
			new LuaMethod("Insert", Insert),
			new LuaMethod("InsertRange", InsertRange),
			new LuaMethod("LastIndexOf", LastIndexOf),
			new LuaMethod("Remove", Remove),
			new LuaMethod("RemoveAll", RemoveAll),
			new LuaMethod("RemoveAt", RemoveAt),
			new LuaMethod("RemoveRange", RemoveRange),
			new LuaMethod("Reverse", Reverse),
			new LuaMethod("Sort", Sort),
			new LuaMethod("ToArray", ToArray),
			new LuaMethod("TrimExcess", TrimExcess),
			new LuaMethod("TrueForAll", TrueForAll),
			new LuaMethod("get_Item", get_Item),
			new LuaMethod("set_Item", set_Item),
			new LuaMethod("New", _CreateList_EventDelegate),
			new LuaMethod("GetClassType", GetClassType),
		};

		// A property takes a getter and a setter. Count gets null as its setter, so scripts can
		// only read it. Capacity has both, so scripts can also assign it.
		LuaField[] fields = new LuaField[]{
			new LuaField("Capacity", get_Capacity, set_Capacity),
			new LuaField("Count", get_Count, null),
		};

		// The Lua-side name is List_EventDelegate. The callbacks below use List<EventDelegate> in
		// their error texts.
		LuaScriptMgr.RegisterLib(L, "List_EventDelegate", typeof(System.Collections.Generic.List<EventDelegate>),
		regs, fields, typeof(System.Object));
	}

	/// <summary>
	/// Constructor behind New. With no arguments it pushes an empty list. With one argument, the
	/// argument is first tested as an Int32 and becomes the initial capacity. Only if that test
	/// fails is it tested as an IEnumerable&lt;EventDelegate&gt;, whose items are copied in.
	/// Because the number test comes first, a numeric argument is never read as a sequence. Two or
	/// more arguments, or one argument of another kind, fall through to the Lua error.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateList_EventDelegate(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			System.Collections.Generic.List<EventDelegate> obj = new System.Collections.Generic.List<EventDelegate>();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.Int32)))
		{
			// The int cast drops any fraction, so New(10.9) reserves room for 10 items. A negative
			// value makes the List constructor throw ArgumentOutOfRangeException.
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			System.Collections.Generic.List<EventDelegate> obj = new System.Collections.Generic.List<EventDelegate>(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.Collections.Generic.IEnumerable<EventDelegate>)))
		{
			System.Collections.Generic.IEnumerable<EventDelegate> arg0 = (System.Collections.Generic.IEnumerable<EventDelegate>)LuaScriptMgr.GetNetObject(L, 1, typeof(System.Collections.Generic.IEnumerable<EventDelegate>));
			// The constructor copies the references out of the sequence at this moment. Later
			// changes to the source do not show up in the new list.
			System.Collections.Generic.List<EventDelegate> obj = new System.Collections.Generic.List<EventDelegate>(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		// Reached for every argument shape the three branches above reject, for example a single
		// string or two arguments.
		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: List<EventDelegate>.New");
		return 0;
	}

	/// <summary>
	/// Pushes the cached classType and reports one return value. It reads no arguments, so it works
	/// whether or not a list is passed.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Getter for the Capacity property. It pushes the size of the list's backing storage, which is
	/// never less than Count. If slot 1 yields null, the Lua type of that slot picks the message: a
	/// table means the member name was unknown, and anything else is reported as indexing a nil
	/// value. The cast is direct, so a non-null object of another type throws InvalidCastException
	/// before the null test is reached.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Capacity(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		System.Collections.Generic.List<EventDelegate> obj = (System.Collections.Generic.List<EventDelegate>)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Capacity");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Capacity on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Capacity);
		return 1;
	}

	/// <summary>
	/// Getter for the Count property, with the same slot 1 handling and messages as the Capacity
	/// getter. It pushes the number of stored items. For example, three Add calls followed by one
	/// RemoveAt leave Count at 2, while Capacity can stay higher.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Count(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		System.Collections.Generic.List<EventDelegate> obj = (System.Collections.Generic.List<EventDelegate>)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Count");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Count on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Count);
		return 1;
	}

	/// <summary>
	/// Setter for the Capacity property. It applies the same slot 1 check as the getters but reads
	/// the new value from slot 3, skipping slot 2. A value below Count makes the List throw
	/// ArgumentOutOfRangeException. A value equal to Count drops the spare storage. Nothing is
	/// pushed, so it returns 0.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Capacity(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		System.Collections.Generic.List<EventDelegate> obj = (System.Collections.Generic.List<EventDelegate>)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Capacity");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Capacity on a nil value");
			}
		}

		obj.Capacity = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Appends one item at the end. The stack must hold exactly two values: the list and the item.
	/// Duplicates are allowed, so adding the same EventDelegate twice stores it twice, and a later
	/// Remove takes out only the first copy.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Add(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Collections.Generic.List<EventDelegate> obj = (System.Collections.Generic.List<EventDelegate>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<EventDelegate>");
		EventDelegate arg0 = (EventDelegate)LuaScriptMgr.GetNetObject(L, 2, typeof(EventDelegate));
		obj.Add(arg0);
		return 0;
	}

	/// <summary>
	/// Appends every item of the sequence in slot 2, in the order the sequence yields them. The
	/// argument is read with GetNetObject as an IEnumerable&lt;EventDelegate&gt;, for example
	/// another List_EventDelegate object.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int AddRange(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Collections.Generic.List<EventDelegate> obj = (System.Collections.Generic.List<EventDelegate>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<EventDelegate>");
		System.Collections.Generic.IEnumerable<EventDelegate> arg0 = (System.Collections.Generic.IEnumerable<EventDelegate>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.IEnumerable<EventDelegate>));
		obj.AddRange(arg0);
		return 0;
	}

	/// <summary>
	/// Pushes a read-only wrapper around this same list, not a copy. Later Add or Remove calls on
	/// the list show up through the wrapper, and the wrapper itself cannot change the list.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int AsReadOnly(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Collections.Generic.List<EventDelegate> obj = (System.Collections.Generic.List<EventDelegate>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<EventDelegate>");
		System.Collections.ObjectModel.ReadOnlyCollection<EventDelegate> o = obj.AsReadOnly();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Overloads by stack size. Two values use the default comparer, three take an IComparer in
	/// slot 3, and five take index, count, item and comparer. The list must already be sorted in
	/// the order that comparer defines. A found item returns its index. Otherwise the result is the
	/// bitwise complement of the insertion point, so an item that belongs between positions 1 and 2
	/// gives ~2, which is -3. A stack of four values matches no form.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int BinarySearch(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			System.Collections.Generic.List<EventDelegate> obj = (System.Collections.Generic.List<EventDelegate>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<EventDelegate>");
			EventDelegate arg0 = (EventDelegate)LuaScriptMgr.GetNetObject(L, 2, typeof(EventDelegate));
			int o = obj.BinarySearch(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3)
		{
			System.Collections.Generic.List<EventDelegate> obj = (System.Collections.Generic.List<EventDelegate>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<EventDelegate>");
			EventDelegate arg0 = (EventDelegate)LuaScriptMgr.GetNetObject(L, 2, typeof(EventDelegate));
			System.Collections.Generic.IComparer<EventDelegate> arg1 = (System.Collections.Generic.IComparer<EventDelegate>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.IComparer<EventDelegate>));
			int o = obj.BinarySearch(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 5)
		{
			System.Collections.Generic.List<EventDelegate> obj = (System.Collections.Generic.List<EventDelegate>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<EventDelegate>");
			// The range form searches only positions index to index+count-1. For example, index 2
			// with count 3 examines positions 2, 3 and 4.
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			EventDelegate arg2 = (EventDelegate)LuaScriptMgr.GetNetObject(L, 4, typeof(EventDelegate));
			System.Collections.Generic.IComparer<EventDelegate> arg3 = (System.Collections.Generic.IComparer<EventDelegate>)LuaScriptMgr.GetNetObject(L, 5, typeof(System.Collections.Generic.IComparer<EventDelegate>));
			int o = obj.BinarySearch(arg0, arg1, arg2, arg3);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: List<EventDelegate>.BinarySearch");
		return 0;
	}

	/// <summary>
	/// Sets Count to 0 but keeps the current Capacity. Call TrimExcess afterwards to release the
	/// storage.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Clear(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Collections.Generic.List<EventDelegate> obj = (System.Collections.Generic.List<EventDelegate>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<EventDelegate>");
		obj.Clear();
		return 0;
	}

	/// <summary>
	/// Pushes true when any stored item equals the argument under EventDelegate's Equals. The
	/// result therefore depends on how that type defines equality.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Contains(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Collections.Generic.List<EventDelegate> obj = (System.Collections.Generic.List<EventDelegate>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<EventDelegate>");
		EventDelegate arg0 = (EventDelegate)LuaScriptMgr.GetNetObject(L, 2, typeof(EventDelegate));
		bool o = obj.Contains(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Copies items into a .NET array read from the stack, choosing the form by stack size. Two
	/// values copy everything to array index 0. Three add a start index in the array. Five read
	/// source index, array, array index and count. For example, (1, arr, 0, 2) copies list items 1
	/// and 2 into arr[0] and arr[1]. The array must have room, or the List throws.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CopyTo(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			System.Collections.Generic.List<EventDelegate> obj = (System.Collections.Generic.List<EventDelegate>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<EventDelegate>");
			EventDelegate[] arg0 = LuaScriptMgr.GetArrayObject<EventDelegate>(L, 2);
			obj.CopyTo(arg0);
			return 0;
		}
		else if (count == 3)
		{
			System.Collections.Generic.List<EventDelegate> obj = (System.Collections.Generic.List<EventDelegate>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<EventDelegate>");
			EventDelegate[] arg0 = LuaScriptMgr.GetArrayObject<EventDelegate>(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			obj.CopyTo(arg0, arg1);
			return 0;
		}
		else if (count == 5)
		{
			System.Collections.Generic.List<EventDelegate> obj = (System.Collections.Generic.List<EventDelegate>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<EventDelegate>");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			EventDelegate[] arg1 = LuaScriptMgr.GetArrayObject<EventDelegate>(L, 3);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
			int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
			obj.CopyTo(arg0, arg1, arg2, arg3);
			return 0;
		}

		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: List<EventDelegate>.CopyTo");
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Exists(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Collections.Generic.List<EventDelegate> obj = (System.Collections.Generic.List<EventDelegate>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<EventDelegate>");
		System.Predicate<EventDelegate> arg0 = null;
		// Slot 2 may hold a Lua function or an existing .NET Predicate<EventDelegate>. Only a
		// value whose Lua type is function gets wrapped; anything else goes through GetNetObject.
		LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);

		if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
		{
			 arg0 = (System.Predicate<EventDelegate>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Predicate<EventDelegate>));
		}
		else
		{
			LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			// The wrapper calls the Lua function once per element, passing the element as its only
			// argument. The delegate lives only for this call and is used only inside Exists, so
			// the captured L is always the state that made the call.
			arg0 = (param0) =>
			{
				// The top mark returned by BeginPCall is handed to PopValues and EndPCall, so the
				// three calls stay paired for each element that is tested.
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(top, 1);
				object[] objs2 = func.PopValues(top);
				func.EndPCall(top);
				// Only a boxed bool survives this unboxing cast. The Lua function must therefore
				// return true or false; returning a number such as 1 fails the cast.
				return (bool)objs2[0];
			};
		}

		// Stops at the first element whose test returns true. An empty list returns false without
		// calling the function at all.
		bool o = obj.Exists(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Find(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Collections.Generic.List<EventDelegate> obj = (System.Collections.Generic.List<EventDelegate>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<EventDelegate>");
		System.Predicate<EventDelegate> arg0 = null;
		LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);

		if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
		{
			 arg0 = (System.Predicate<EventDelegate>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Predicate<EventDelegate>));
		}
		else
		{
			LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			arg0 = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(top, 1);
				object[] objs2 = func.PopValues(top);
				func.EndPCall(top);
				return (bool)objs2[0];
			};
		}

		EventDelegate o = obj.Find(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int FindAll(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Collections.Generic.List<EventDelegate> obj = (System.Collections.Generic.List<EventDelegate>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<EventDelegate>");
		System.Predicate<EventDelegate> arg0 = null;
		LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);

		if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
		{
			 arg0 = (System.Predicate<EventDelegate>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Predicate<EventDelegate>));
		}
		else
		{
			LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			arg0 = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(top, 1);
				object[] objs2 = func.PopValues(top);
				func.EndPCall(top);
				return (bool)objs2[0];
			};
		}

		System.Collections.Generic.List<EventDelegate> o = obj.FindAll(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Pushes the index of the first match, or -1. Two values search the whole list. Three values
	/// take a start index in slot 2 and search from there to the end. Four values take start and
	/// count, so (2, 3, f) tests positions 2, 3 and 4 only. In every form the predicate comes last,
	/// and its slot number is what funcType and the objs arrays are named after.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int FindIndex(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			System.Collections.Generic.List<EventDelegate> obj = (System.Collections.Generic.List<EventDelegate>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<EventDelegate>");
			System.Predicate<EventDelegate> arg0 = null;
			LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				 arg0 = (System.Predicate<EventDelegate>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Predicate<EventDelegate>));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
				arg0 = (param0) =>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.PushObject(L, param0);
					func.PCall(top, 1);
					object[] objs2 = func.PopValues(top);
					func.EndPCall(top);
					return (bool)objs2[0];
				};
			}

			int o = obj.FindIndex(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3)
		{
			System.Collections.Generic.List<EventDelegate> obj = (System.Collections.Generic.List<EventDelegate>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<EventDelegate>");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			System.Predicate<EventDelegate> arg1 = null;
			LuaInterface.LuaTypes funcType3 = LuaInterface.LuaDLL.lua_type(L, 3);

			if (funcType3 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				 arg1 = (System.Predicate<EventDelegate>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Predicate<EventDelegate>));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
				arg1 = (param0) =>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.PushObject(L, param0);
					func.PCall(top, 1);
					object[] objs3 = func.PopValues(top);
					func.EndPCall(top);
					return (bool)objs3[0];
				};
			}

			int o = obj.FindIndex(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 4)
		{
			System.Collections.Generic.List<EventDelegate> obj = (System.Collections.Generic.List<EventDelegate>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<EventDelegate>");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			System.Predicate<EventDelegate> arg2 = null;
			LuaInterface.LuaTypes funcType4 = LuaInterface.LuaDLL.lua_type(L, 4);

			if (funcType4 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				 arg2 = (System.Predicate<EventDelegate>)LuaScriptMgr.GetNetObject(L, 4, typeof(System.Predicate<EventDelegate>));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
				arg2 = (param0) =>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.PushObject(L, param0);
					func.PCall(top, 1);
					object[] objs4 = func.PopValues(top);
					func.EndPCall(top);
					return (bool)objs4[0];
				};
			}

			int o = obj.FindIndex(arg0, arg1, arg2);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: List<EventDelegate>.FindIndex");
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int FindLast(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Collections.Generic.List<EventDelegate> obj = (System.Collections.Generic.List<EventDelegate>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<EventDelegate>");
		System.Predicate<EventDelegate> arg0 = null;
		LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);

		if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
		{
			 arg0 = (System.Predicate<EventDelegate>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Predicate<EventDelegate>));
		}
		else
		{
			LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			arg0 = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(top, 1);
				object[] objs2 = func.PopValues(top);
				func.EndPCall(top);
				return (bool)objs2[0];
			};
		}

		EventDelegate o = obj.FindLast(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Searches backward and pushes the index of the match nearest the end, or -1. The three-value
	/// form starts at the given index and moves toward 0. In the four-value form, start 5 with
	/// count 3 tests positions 5, 4 and 3.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int FindLastIndex(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			System.Collections.Generic.List<EventDelegate> obj = (System.Collections.Generic.List<EventDelegate>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<EventDelegate>");
			System.Predicate<EventDelegate> arg0 = null;
			LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				 arg0 = (System.Predicate<EventDelegate>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Predicate<EventDelegate>));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
				arg0 = (param0) =>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.PushObject(L, param0);
					func.PCall(top, 1);
					object[] objs2 = func.PopValues(top);
					func.EndPCall(top);
					return (bool)objs2[0];
				};
			}

			int o = obj.FindLastIndex(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3)
		{
			System.Collections.Generic.List<EventDelegate> obj = (System.Collections.Generic.List<EventDelegate>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<EventDelegate>");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			System.Predicate<EventDelegate> arg1 = null;
			LuaInterface.LuaTypes funcType3 = LuaInterface.LuaDLL.lua_type(L, 3);

			if (funcType3 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				 arg1 = (System.Predicate<EventDelegate>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Predicate<EventDelegate>));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
				arg1 = (param0) =>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.PushObject(L, param0);
					func.PCall(top, 1);
					object[] objs3 = func.PopValues(top);
					func.EndPCall(top);
					return (bool)objs3[0];
				};
			}

			int o = obj.FindLastIndex(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 4)
		{
			System.Collections.Generic.List<EventDelegate> obj = (System.Collections.Generic.List<EventDelegate>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<EventDelegate>");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			System.Predicate<EventDelegate> arg2 = null;
			LuaInterface.LuaTypes funcType4 = LuaInterface.LuaDLL.lua_type(L, 4);

			if (funcType4 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				 arg2 = (System.Predicate<EventDelegate>)LuaScriptMgr.GetNetObject(L, 4, typeof(System.Predicate<EventDelegate>));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
				arg2 = (param0) =>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.PushObject(L, param0);
					func.PCall(top, 1);
					object[] objs4 = func.PopValues(top);
					func.EndPCall(top);
					return (bool)objs4[0];
				};
			}

			int o = obj.FindLastIndex(arg0, arg1, arg2);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: List<EventDelegate>.FindLastIndex");
		return 0;
	}

	/// <summary>
	/// Calls the action once for each element in order. When slot 2 is a Lua function, the wrapper
	/// pushes the element, calls the function with one argument, and skips PopValues, so anything
	/// the function returns is dropped. Nothing is pushed back, so it returns 0.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ForEach(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Collections.Generic.List<EventDelegate> obj = (System.Collections.Generic.List<EventDelegate>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<EventDelegate>");
		System.Action<EventDelegate> arg0 = null;
		LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);

		if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
		{
			 arg0 = (System.Action<EventDelegate>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Action<EventDelegate>));
		}
		else
		{
			LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			arg0 = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		obj.ForEach(arg0);
		return 0;
	}

	/// <summary>
	/// Pushes a List&lt;EventDelegate&gt;.Enumerator positioned before the first element. Adding or
	/// removing items afterwards invalidates it, and its next MoveNext throws
	/// InvalidOperationException.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetEnumerator(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Collections.Generic.List<EventDelegate> obj = (System.Collections.Generic.List<EventDelegate>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<EventDelegate>");
		System.Collections.Generic.List<EventDelegate>.Enumerator o = obj.GetEnumerator();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Pushes a new list with count items starting at index. The items are shared references, not
	/// copies. For example, on [a, b, c, d], (1, 2) gives [b, c]. index+count must not exceed
	/// Count.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetRange(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		System.Collections.Generic.List<EventDelegate> obj = (System.Collections.Generic.List<EventDelegate>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<EventDelegate>");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		System.Collections.Generic.List<EventDelegate> o = obj.GetRange(arg0,arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Pushes the position of the first equal item, or -1. Three values start the search at slot
	/// 3's index. Four values also limit it to slot 4's count of positions, so (x, 1, 2) looks only
	/// at positions 1 and 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int IndexOf(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			System.Collections.Generic.List<EventDelegate> obj = (System.Collections.Generic.List<EventDelegate>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<EventDelegate>");
			EventDelegate arg0 = (EventDelegate)LuaScriptMgr.GetNetObject(L, 2, typeof(EventDelegate));
			int o = obj.IndexOf(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3)
		{
			System.Collections.Generic.List<EventDelegate> obj = (System.Collections.Generic.List<EventDelegate>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<EventDelegate>");
			EventDelegate arg0 = (EventDelegate)LuaScriptMgr.GetNetObject(L, 2, typeof(EventDelegate));
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			int o = obj.IndexOf(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 4)
		{
			System.Collections.Generic.List<EventDelegate> obj = (System.Collections.Generic.List<EventDelegate>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<EventDelegate>");
			EventDelegate arg0 = (EventDelegate)LuaScriptMgr.GetNetObject(L, 2, typeof(EventDelegate));
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
			int o = obj.IndexOf(arg0, arg1, arg2);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: List<EventDelegate>.IndexOf");
		return 0;
	}

	/// <summary>
	/// Inserts at the given zero-based position and shifts later items up by one. The position may
	/// equal Count, which appends. Anything larger, or negative, makes the List throw.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Insert(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		System.Collections.Generic.List<EventDelegate> obj = (System.Collections.Generic.List<EventDelegate>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<EventDelegate>");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		EventDelegate arg1 = (EventDelegate)LuaScriptMgr.GetNetObject(L, 3, typeof(EventDelegate));
		obj.Insert(arg0,arg1);
		return 0;
	}

	/// <summary>
	/// Inserts all items of the sequence in slot 3 starting at the position in slot 2, keeping
	/// their order. For example, inserting [x, y] at 1 into [a, b] gives [a, x, y, b].
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int InsertRange(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		System.Collections.Generic.List<EventDelegate> obj = (System.Collections.Generic.List<EventDelegate>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<EventDelegate>");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Collections.Generic.IEnumerable<EventDelegate> arg1 = (System.Collections.Generic.IEnumerable<EventDelegate>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.IEnumerable<EventDelegate>));
		obj.InsertRange(arg0,arg1);
		return 0;
	}

	/// <summary>
	/// Searches backward for an equal item and pushes its position, or -1. The three-value form
	/// starts at the given index and moves toward 0. The four-value form checks count positions
	/// ending at that index, so (x, 4, 2) checks 4 and 3.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int LastIndexOf(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			System.Collections.Generic.List<EventDelegate> obj = (System.Collections.Generic.List<EventDelegate>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<EventDelegate>");
			EventDelegate arg0 = (EventDelegate)LuaScriptMgr.GetNetObject(L, 2, typeof(EventDelegate));
			int o = obj.LastIndexOf(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3)
		{
			System.Collections.Generic.List<EventDelegate> obj = (System.Collections.Generic.List<EventDelegate>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<EventDelegate>");
			EventDelegate arg0 = (EventDelegate)LuaScriptMgr.GetNetObject(L, 2, typeof(EventDelegate));
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			int o = obj.LastIndexOf(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 4)
		{
			System.Collections.Generic.List<EventDelegate> obj = (System.Collections.Generic.List<EventDelegate>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<EventDelegate>");
			EventDelegate arg0 = (EventDelegate)LuaScriptMgr.GetNetObject(L, 2, typeof(EventDelegate));
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
			int o = obj.LastIndexOf(arg0, arg1, arg2);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: List<EventDelegate>.LastIndexOf");
		return 0;
	}

	/// <summary>
	/// Removes only the first equal item and pushes whether one was found. A list holding the item
	/// twice still holds one copy afterwards.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Remove(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Collections.Generic.List<EventDelegate> obj = (System.Collections.Generic.List<EventDelegate>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<EventDelegate>");
		EventDelegate arg0 = (EventDelegate)LuaScriptMgr.GetNetObject(L, 2, typeof(EventDelegate));
		bool o = obj.Remove(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Same predicate handling as Exists. It removes every element the test accepts and pushes how
	/// many were removed, 0 when none matched. Order among the kept items is preserved.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RemoveAll(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Collections.Generic.List<EventDelegate> obj = (System.Collections.Generic.List<EventDelegate>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<EventDelegate>");
		System.Predicate<EventDelegate> arg0 = null;
		LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);

		if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
		{
			 arg0 = (System.Predicate<EventDelegate>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Predicate<EventDelegate>));
		}
		else
		{
			LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			arg0 = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(top, 1);
				object[] objs2 = func.PopValues(top);
				func.EndPCall(top);
				return (bool)objs2[0];
			};
		}

		int o = obj.RemoveAll(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Removes the item at the zero-based position and shifts later items down by one. The position
	/// must be less than Count.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RemoveAt(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Collections.Generic.List<EventDelegate> obj = (System.Collections.Generic.List<EventDelegate>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<EventDelegate>");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.RemoveAt(arg0);
		return 0;
	}

	/// <summary>
	/// Removes count items starting at index. For example, (1, 2) on [a, b, c, d] leaves [a, d]. A
	/// count of 0 changes nothing.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RemoveRange(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		System.Collections.Generic.List<EventDelegate> obj = (System.Collections.Generic.List<EventDelegate>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<EventDelegate>");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.RemoveRange(arg0,arg1);
		return 0;
	}

	/// <summary>
	/// One value reverses the whole list in place. Three values reverse only count items starting
	/// at index, so (1, 3) on [a, b, c, d, e] gives [a, d, c, b, e]. Two values match no form.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Reverse(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			System.Collections.Generic.List<EventDelegate> obj = (System.Collections.Generic.List<EventDelegate>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<EventDelegate>");
			obj.Reverse();
			return 0;
		}
		else if (count == 3)
		{
			System.Collections.Generic.List<EventDelegate> obj = (System.Collections.Generic.List<EventDelegate>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<EventDelegate>");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			obj.Reverse(arg0, arg1);
			return 0;
		}

		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: List<EventDelegate>.Reverse");
		return 0;
	}

	/// <summary>
	/// Sorts in place. One value uses the default comparer, so EventDelegate must implement
	/// IComparable; otherwise the List throws InvalidOperationException. Two values are tried first
	/// as a Comparison and then as an IComparer. Four values sort count items from index with an
	/// IComparer in slot 4. Three values match no form.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Sort(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			System.Collections.Generic.List<EventDelegate> obj = (System.Collections.Generic.List<EventDelegate>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<EventDelegate>");
			obj.Sort();
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.Collections.Generic.List<EventDelegate>), typeof(System.Comparison<EventDelegate>)))
		{
			System.Collections.Generic.List<EventDelegate> obj = (System.Collections.Generic.List<EventDelegate>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<EventDelegate>");
			System.Comparison<EventDelegate> arg0 = null;
			LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				// A non-function argument here is read with GetLuaObject and cast straight to
				// Comparison<EventDelegate>.
				arg0 = (System.Comparison<EventDelegate>)LuaScriptMgr.GetLuaObject(L, 2);
			}
			else
			{
				LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
				// The Lua comparer receives two items. It must return a negative number, zero or a
				// positive number.
				arg0 = (param0, param1) =>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.PushObject(L, param0);
					LuaScriptMgr.PushObject(L, param1);
					func.PCall(top, 2);
					object[] objs3 = func.PopValues(top);
					func.EndPCall(top);
					// Convert.ToInt32 rounds a fractional result to the nearest integer, with
					// halves going to the even neighbor. A comparer result of 0.5 therefore
					// becomes 0, meaning equal, and -0.7 becomes -1.
					return System.Convert.ToInt32(objs3[0]);
				};
			}

			obj.Sort(arg0);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.Collections.Generic.List<EventDelegate>), typeof(System.Collections.Generic.IComparer<EventDelegate>)))
		{
			System.Collections.Generic.List<EventDelegate> obj = (System.Collections.Generic.List<EventDelegate>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<EventDelegate>");
			System.Collections.Generic.IComparer<EventDelegate> arg0 = (System.Collections.Generic.IComparer<EventDelegate>)LuaScriptMgr.GetLuaObject(L, 2);
			obj.Sort(arg0);
			return 0;
		}
		else if (count == 4)
		{
			System.Collections.Generic.List<EventDelegate> obj = (System.Collections.Generic.List<EventDelegate>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<EventDelegate>");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			System.Collections.Generic.IComparer<EventDelegate> arg2 = (System.Collections.Generic.IComparer<EventDelegate>)LuaScriptMgr.GetNetObject(L, 4, typeof(System.Collections.Generic.IComparer<EventDelegate>));
			obj.Sort(arg0, arg1, arg2);
			return 0;
		}

		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: List<EventDelegate>.Sort");
		return 0;
	}

	/// <summary>
	/// Pushes a new array that holds the current items in order. Later changes to the list do not
	/// reach the array, and changes to the array do not reach the list.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ToArray(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Collections.Generic.List<EventDelegate> obj = (System.Collections.Generic.List<EventDelegate>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<EventDelegate>");
		EventDelegate[] o = obj.ToArray();
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	/// <summary>
	/// Lowers Capacity toward Count. The List leaves Capacity unchanged when the list is already
	/// nearly full.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int TrimExcess(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Collections.Generic.List<EventDelegate> obj = (System.Collections.Generic.List<EventDelegate>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<EventDelegate>");
		obj.TrimExcess();
		return 0;
	}

	/// <summary>
	/// Same predicate handling as Exists. It pushes false at the first element that fails the test.
	/// An empty list returns true without calling the function.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int TrueForAll(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Collections.Generic.List<EventDelegate> obj = (System.Collections.Generic.List<EventDelegate>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<EventDelegate>");
		System.Predicate<EventDelegate> arg0 = null;
		LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);

		if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
		{
			 arg0 = (System.Predicate<EventDelegate>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Predicate<EventDelegate>));
		}
		else
		{
			LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			arg0 = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(top, 1);
				object[] objs2 = func.PopValues(top);
				func.EndPCall(top);
				return (bool)objs2[0];
			};
		}

		bool o = obj.TrueForAll(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Reads by zero-based position, so get_Item(0) returns the first element. A position that is
	/// negative or not less than Count makes the List throw ArgumentOutOfRangeException.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Item(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Collections.Generic.List<EventDelegate> obj = (System.Collections.Generic.List<EventDelegate>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<EventDelegate>");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		EventDelegate o = obj[arg0];
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Replaces the item at an existing zero-based position. It cannot append: the position must be
	/// less than Count, so on an empty list even position 0 throws.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Item(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		System.Collections.Generic.List<EventDelegate> obj = (System.Collections.Generic.List<EventDelegate>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<EventDelegate>");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		EventDelegate arg1 = (EventDelegate)LuaScriptMgr.GetNetObject(L, 3, typeof(EventDelegate));
		obj[arg0] = arg1;
		return 0;
	}
}
