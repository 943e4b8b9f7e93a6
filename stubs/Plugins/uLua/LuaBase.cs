// Stand-in for uLua's LuaBase/LuaFunction/LuaTable: C# handles on Lua values kept by a registry reference.
using System;
using System.Collections;

namespace LuaInterface
{
    public class LuaBase
    {
        public string name;
        internal LuaScriptMgr owner;
        internal int reference;

        internal LuaBase(LuaScriptMgr owner, int reference)
        {
            this.owner = owner;
            this.reference = reference;
        }

        // Two handles are equal when they refer to the same Lua value of the same state, as uLua's are.
        public override bool Equals(object o)
        {
            LuaBase other = o as LuaBase;
            return other != null && other.owner == owner && owner.RawEqual(reference, other.reference);
        }

        // Finalizers run on another thread: the main thread releases the reference later.
        ~LuaBase()
        {
            owner.ReleaseRef(reference);
        }
    }

    public class LuaFunction : LuaBase
    {
        internal LuaFunction(LuaScriptMgr owner, int reference) : base(owner, reference)
        {
        }

        public object[] Call(params object[] args)
        {
            return owner.CallFunction(this, args);
        }

        // A whole number goes to Lua as an integer (Lua 5.4 prints 3.0 for a float).
        public object[] Call(double arg1)
        {
            return Call((long)arg1 == arg1 ? (object)(long)arg1 : arg1);
        }

        public int BeginPCall()
        {
            return owner.BeginPCall(this);
        }

        public bool PCall(int oldTop, int count)
        {
            return owner.PCall(oldTop, count);
        }

        public object[] PopValues(int oldTop)
        {
            return owner.PopValues(oldTop);
        }

        public void EndPCall(int oldTop)
        {
            owner.EndPCall(oldTop);
        }

        public IntPtr GetLuaState()
        {
            return owner.mainL;
        }
    }

    public class LuaTable : LuaBase
    {
        internal LuaTable(LuaScriptMgr owner, int reference) : base(owner, reference)
        {
        }

        // Reads through the table's metatable; a numeric string key falls back to the integer key,
        // so t["1"] also finds the array item t[1].
        public object this[string field]
        {
            get { return owner.TableGet(this, field); }
        }

        public ICollection Keys
        {
            get { return owner.TableContents(this, true); }
        }

        public ICollection Values
        {
            get { return owner.TableContents(this, false); }
        }
    }
}
