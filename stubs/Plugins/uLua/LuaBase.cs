// Stand-in for uLua's LuaBase/LuaFunction/LuaTable: C# handles on Lua values kept by a registry reference.
using System;
using System.Collections;

namespace LuaInterface
{
    public class LuaBase : IDisposable
    {
        public string name;
        internal LuaScriptMgr owner;
        internal int reference;

        internal LuaBase(LuaScriptMgr owner, int reference)
        {
            this.owner = owner;
            this.reference = reference;
        }

        ~LuaBase()
        {
            // Finalizers run on another thread: the main thread releases the references later.
            Release(false);
        }

        public void Dispose()
        {
            Release(true);
            GC.SuppressFinalize(this);
        }

        internal virtual void Release(bool now)
        {
            if (owner != null && reference > 0)
            {
                owner.ReleaseRef(reference, now);
            }
            reference = -1;
        }
    }

    public class LuaFunction : LuaBase
    {
        // The coroutine thread the function was read on: wraps push callback arguments onto it, so it
        // is kept alive as long as this handle (see PCall).
        internal IntPtr thread;
        internal int threadRef = -1;

        internal LuaFunction(LuaScriptMgr owner, int reference) : base(owner, reference)
        {
        }

        internal override void Release(bool now)
        {
            if (owner != null && threadRef > 0)
            {
                owner.ReleaseRef(threadRef, now);
            }
            threadRef = -1;
            thread = IntPtr.Zero;
            base.Release(now);
        }

        public object[] Call()
        {
            return owner.CallFunction(this, null);
        }

        public object[] Call(params object[] args)
        {
            return owner.CallFunction(this, args);
        }

        // A whole number goes to Lua as an integer (Lua 5.4 prints 3.0 for a float).
        public object[] Call(double arg1)
        {
            return owner.CallFunction(this, new object[] { LuaScriptMgr.IntegralNumber(arg1) });
        }

        public int BeginPCall()
        {
            return owner.BeginPCall(this);
        }

        public bool PCall(int oldTop, int count)
        {
            return owner.PCall(this, oldTop, count);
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
            return owner.MainState;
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
            set { owner.TableSet(this, field, value); }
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
