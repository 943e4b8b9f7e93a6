using Framework;

/// <summary>
/// Builds the NetMsg objects NetManager sends for Lua.
/// </summary>
public static class NetMsgFactory
{
    public static NetMsg CreateNetMsg(int id, byte[] content, int seqNumber)
    {
        return new NetMsg(id, content, seqNumber);
    }
}
