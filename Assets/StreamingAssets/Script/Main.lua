-- Entry script, run by LuaLoader from the preload list.
LogUtil.Log("entry lua: client version " .. ZenroZa.Game.CGameApp.STR_CLIENT_VERSION)
