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

        readonly string m_Url;
        volatile bool m_Done;
        byte[] m_Bytes;
        string m_Error;
        AssetBundle m_Bundle;
        Texture2D m_Texture;

        // A file is read at once (isDone is true straight away); a network request completes on a Task.
        public WWW(string url) : this(url, null)
        {
        }

        // With a form, an http(s) URL is sent a POST of the form's fields.
        public WWW(string url, WWWForm form)
        {
            m_Url = url;
            if (url != null && (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase)))
            {
                Task.Run(() => Fetch(url, form));
                return;
            }
            string path = LocalPath(url);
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

        static string LocalPath(string url)
        {
            if (url == null)
            {
                return "";
            }
            if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
            {
                return Uri.UnescapeDataString(url.Substring("file://".Length));
            }
            return url;
        }

        async Task Fetch(string url, WWWForm form)
        {
            try
            {
                Task<HttpResponseMessage> send = form == null ? http.GetAsync(url)
                    : http.PostAsync(url, new FormUrlEncodedContent(form.fields));
                using (HttpResponseMessage resp = await send.ConfigureAwait(false))
                {
                    byte[] body = await resp.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                    if (resp.IsSuccessStatusCode)
                    {
                        m_Bytes = body;
                    }
                    else
                    {
                        m_Error = (int)resp.StatusCode + " " + resp.ReasonPhrase;
                    }
                }
            }
            catch (Exception e)
            {
                m_Error = e.InnerException != null ? e.InnerException.Message : e.Message;
            }
            m_Done = true;
        }

        public string url { get { return m_Url; } }
        public bool isDone { get { return m_Done; } }
        public string error { get { return m_Done ? m_Error : null; } }
        public byte[] bytes { get { return m_Done && m_Bytes != null ? m_Bytes : new byte[0]; } }
        public string text { get { return DecodeText(bytes); } }

        public AssetBundle assetBundle
        {
            get
            {
                if (!m_Done || m_Error != null)
                {
                    return null;
                }
                if (m_Bundle == null)
                {
                    m_Bundle = new AssetBundle(bytes, NameOf(m_Url));
                }
                return m_Bundle;
            }
        }

        // Not decoded: a blank texture named after the URL.
        public Texture2D texture
        {
            get
            {
                if (m_Texture == null)
                {
                    m_Texture = new Texture2D(0, 0) { name = NameOf(m_Url) };
                }
                return m_Texture;
            }
        }

        public void Dispose()
        {
            m_Bytes = null;
        }

        public static string UnEscapeURL(string s)
        {
            return s == null ? null : WebUtility.UrlDecode(s);
        }

        static string NameOf(string url)
        {
            string n = url ?? "";
            int q = n.IndexOfAny(new[] { '?', '#' });
            if (q >= 0)
            {
                n = n.Substring(0, q);
            }
            return Path.GetFileNameWithoutExtension(n);
        }

        // UTF-8, without a leading byte-order mark.
        internal static string DecodeText(byte[] data)
        {
            if (data == null || data.Length == 0)
            {
                return "";
            }
            int skip = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
            return Encoding.UTF8.GetString(data, skip, data.Length - skip);
        }
    }

    // Fields sent url-encoded by WWW(url, form).
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public WWWForm()
        {
        }

        public void AddField(string fieldName, string value)
        {
            fields.Add(new KeyValuePair<string, string>(fieldName, value ?? ""));
        }
    }
}
