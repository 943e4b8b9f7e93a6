using System;
using Framework;

/// <summary>
/// Builds the NetMsg objects NetManager sends for Lua. A message is never reused: once queued it
/// belongs to the socket's send thread, which reads it after SendMsg has returned.
/// </summary>
public static class NetMsgFactory
{
    /// <summary>
    /// The message keeps its own copy of the content, so the bytes sent are the bytes given here
    /// even if the caller's array changes before the send thread gets to it. Null content gives an
    /// empty message.
    /// </summary>
    public static NetMsg CreateNetMsg(int id, byte[] content, int seqNumber)
    {
        byte[] copy = null;
        if (content != null)
        {
            copy = new byte[content.Length];
            Buffer.BlockCopy(content, 0, copy, 0, content.Length);
        }
        return new NetMsg(id, copy, seqNumber);
    }
}
