// Stand-in for Unity's WWW: file:// reads the file at once; http:// (for this machine, 127.0.0.1) downloads in the background.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public partial class WWW : CustomYieldInstruction, IDisposable
    {
        private static readonly HttpClient ms_Http = new HttpClient();

        private readonly string m_Url;
        private byte[] m_Bytes;
        private string m_Error;
        private Task m_Task;
        private volatile bool m_Done;
        private AssetBundle m_Bundle;

        public WWW(string url) : this(url, null)
        {
        }

        public WWW(string url, byte[] postData)
        {
            m_Url = url;
            if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
            {
                string path = Uri.UnescapeDataString(url.Substring("file://".Length));
                try
                {
                    m_Bytes = File.ReadAllBytes(path);
                }
                catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException)
                {
                    m_Error = "Couldn't open file " + path;
                }
                m_Done = true;
                return;
            }
            if (!url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) && !url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                m_Error = "<url> malformed";
                m_Done = true;
                return;
            }
            m_Task = Task.Run(async () =>
            {
                try
                {
                    HttpResponseMessage response = postData == null ? await ms_Http.GetAsync(url) : await ms_Http.PostAsync(url, new ByteArrayContent(postData));
                    byte[] body = await response.Content.ReadAsByteArrayAsync();
                    if (response.IsSuccessStatusCode)
                        m_Bytes = body;
                    else
                        m_Error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
                catch (Exception e)
                {
                    m_Error = e.Message;
                }
                m_Done = true;
            });
        }

        public string url { get { return m_Url; } }
        public bool isDone { get { return m_Done; } }
        /// <summary>
        /// Jumps from 0 to 1 when the request ends, with no values between. Unity reports the
        /// fraction downloaded so far.
        /// </summary>
        public float progress { get { return m_Done ? 1f : 0f; } }
        public string error { get { return m_Done ? m_Error : null; } }
        public override bool keepWaiting { get { return !m_Done; } }

        public byte[] bytes { get { return m_Done && m_Error == null ? m_Bytes : new byte[0]; } }

        public string text
        {
            get
            {
                if (!m_Done || m_Error != null || m_Bytes == null)
                    return string.Empty;
                return new TextAsset(m_Bytes).text;
            }
        }

        /// <summary>
        /// The download read as a bundle file (see AssetBundle), or null.
        /// </summary>
        public AssetBundle assetBundle
        {
            get
            {
                if (m_Bundle == null && m_Done && m_Error == null && m_Bytes != null)
                    m_Bundle = AssetBundle.FromBytes(m_Bytes);
                return m_Bundle;
            }
        }

        /// <summary>
        /// Does nothing, so a background download still runs to its end. In Unity, Dispose stops
        /// the request and frees its resources.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
