using UnityEngine;

namespace ZenroZa.Game
{
    /// <summary>
    /// Carries a RaycastHit to Lua as an object, since the struct itself has no binding.
    /// </summary>
    public class LuaRaycastHit
    {
        public RaycastHit hit;

        public LuaRaycastHit(RaycastHit hit)
        {
            this.hit = hit;
        }
    }
}
