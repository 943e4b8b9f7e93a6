/*
 * Per-download state: a 1024-byte read buffer, the response and its stream, and a file stream that
 * creates or overwrites the target path. If the file can't be opened, the error is logged and fs
 * stays null.
 */
using System;
using System.IO;
using System.Net;

class WebReqState
{
    public const int BufferSize = 1024; 
    public byte[] Buffer;
    public Stream OrginalStream;
    public HttpWebResponse WebResponse;
    public FileStream fs;

    public WebReqState(string path)
    {
        Buffer = new byte[BufferSize];
        try
        {

            fs = new FileStream(path, FileMode.Create);
        }
        catch (Exception ex)
        {
            UnityEngine.Debug.Log("error:" + ex.Message);
        }
    }
}
