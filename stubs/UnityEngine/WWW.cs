// Stand-in for UnityEngine's WWW and WWWForm: file:// URLs and plain paths read from disk, http(s) GET/POST through HttpClient on a Task.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : IDisposable
    {
        static readonly HttpClient http = new HttpClient();

        volatile bool m_Done;
        byte[] m_Bytes;
        string m_Error;
        AssetBundle m_Bundle;

        // A file is read at once (isDone is true straight away); a network request completes on a Task.
        public WWW(string url) : this(url, null)
        {
        }

        // With a form, an http(s) URL is sent a POST of the form's fields.
        public WWW(string url, WWWForm form)
        {
            this.url = url;
            if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                Task.Run(() => Fetch(form));
                return;
            }
            string path = url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? url.Substring("file://".Length) : url;
            try
            {
                m_Bytes = File.ReadAllBytes(path);
            }
            catch (Exception)
            {
                m_Error = "Couldn't open file " + path;
            }
            m_Done = true;
        }

        async Task Fetch(WWWForm form)
        {
            try
            {
                using HttpResponseMessage resp = await (form == null ? http.GetAsync(url) : http.PostAsync(url, new FormUrlEncodedContent(form.fields)));
                if (resp.IsSuccessStatusCode)
                {
                    m_Bytes = await resp.Content.ReadAsByteArrayAsync();
                }
                else
                {
                    m_Error = (int)resp.StatusCode + " " + resp.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                m_Error = e.Message;
            }
            m_Done = true;
        }

        public string url { get; }
        public bool isDone { get { return m_Done; } }
        public string error { get { return m_Error; } }
        public byte[] bytes { get { return m_Bytes ?? new byte[0]; } }
        public string text { get { return DecodeText(bytes); } }

        public AssetBundle assetBundle
        {
            get
            {
                if (m_Bundle == null && m_Error == null)
                {
                    m_Bundle = new AssetBundle(bytes, Path.GetFileNameWithoutExtension(url));
                }
                return m_Bundle;
            }
        }

        // Not decoded: a blank texture named after the URL.
        public Texture2D texture
        {
            get { return new Texture2D(0, 0) { name = Path.GetFileNameWithoutExtension(url) }; }
        }

        public void Dispose()
        {
        }

        public static string UnEscapeURL(string s)
        {
            return WebUtility.UrlDecode(s);
        }

        // UTF-8, without a leading byte-order mark.
        internal static string DecodeText(byte[] data)
        {
            return Encoding.UTF8.GetString(data).TrimStart('\uFEFF');
        }
    }

    // Fields sent url-encoded by WWW(url, form).
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value)
        {
            fields.Add(new KeyValuePair<string, string>(fieldName, value));
        }
    }
}
