// Stand-in of the Unity engine: WWW and WWWForm, real HTTP requests made with HttpClient (which honours
// the standard http_proxy environment variable). A coroutine that yields a WWW resumes once the
// request has ended; the frame waits for it, so runs do not depend on network timing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class WWWForm
    {
        private readonly List<KeyValuePair<string, string>> m_fields = new List<KeyValuePair<string, string>>();

        public WWWForm()
        {
        }

        public void AddField(string fieldName, string value)
        {
            m_fields.Add(new KeyValuePair<string, string>(fieldName, value ?? string.Empty));
        }

        public void AddField(string fieldName, int i)
        {
            AddField(fieldName, i.ToString());
        }

        /// <summary>The fields in the order added, as application/x-www-form-urlencoded bytes.</summary>
        public byte[] data
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                foreach (KeyValuePair<string, string> pair in m_fields)
                {
                    if (sb.Length > 0)
                    {
                        sb.Append('&');
                    }
                    sb.Append(WWW.EscapeURL(pair.Key)).Append('=').Append(WWW.EscapeURL(pair.Value));
                }
                return Encoding.ASCII.GetBytes(sb.ToString());
            }
        }
    }

    public sealed class WWW : IDisposable
    {
        // No cookie jar: only the cookies a caller puts in the headers are sent.
        private static readonly HttpClient s_client = new HttpClient(new HttpClientHandler { UseCookies = false })
        {
            Timeout = TimeSpan.FromSeconds(10)
        };
        // Characters that Unity's URL encoding escapes besides controls and non-ASCII.
        private const string Forbidden = "@&;:<>=?\"'/\\!#%+$,{}|^[]`";

        private readonly CancellationTokenSource m_cancel = new CancellationTokenSource();
        private readonly Task m_task;
        private byte[] m_bytes;
        private string m_error;

        /// <summary>GETs the URL.</summary>
        public WWW(string url)
        {
            this.url = url;
            m_task = Send(new HttpRequestMessage(HttpMethod.Get, url));
        }

        /// <summary>POSTs the form.</summary>
        public WWW(string url, WWWForm form) : this(url, form.data, null)
        {
        }

        /// <summary>POSTs the bytes as a form, with the given headers (e.g. Cookie).</summary>
        public WWW(string url, byte[] postData, Hashtable headers)
        {
            this.url = url;
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url);
            request.Content = new ByteArrayContent(postData ?? new byte[0]);
            request.Content.Headers.ContentType = new MediaTypeHeaderValue("application/x-www-form-urlencoded");
            if (headers != null)
            {
                foreach (DictionaryEntry header in headers)
                {
                    string name = header.Key.ToString(), value = header.Value?.ToString();
                    if (string.Equals(name, "Content-Type", StringComparison.OrdinalIgnoreCase))
                    {
                        request.Content.Headers.ContentType = MediaTypeHeaderValue.Parse(value);
                    }
                    else
                    {
                        request.Headers.TryAddWithoutValidation(name, value);
                    }
                }
            }
            m_task = Send(request);
        }

        private async Task Send(HttpRequestMessage request)
        {
            try
            {
                using (HttpResponseMessage response = await s_client.SendAsync(request, m_cancel.Token).ConfigureAwait(false))
                {
                    m_bytes = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                    if (!response.IsSuccessStatusCode)
                    {
                        m_error = (int)response.StatusCode + " " + (response.ReasonPhrase ?? response.StatusCode.ToString());
                    }
                }
            }
            catch (Exception e)
            {
                m_error = e.Message;
            }
            finally
            {
                request.Dispose();
            }
        }

        public string url { get; private set; }
        public bool isDone { get { return m_task.IsCompleted; } }
        /// <summary>Null when the request succeeded (2xx), else e.g. "404 Not Found" or the failure's message.</summary>
        public string error { get { return isDone ? m_error : null; } }
        public byte[] bytes { get { return isDone && m_bytes != null ? m_bytes : new byte[0]; } }
        /// <summary>The body as UTF-8 ("" until done).</summary>
        public string text { get { return Encoding.UTF8.GetString(bytes); } }
        public Texture2D texture { get { return new Texture2D(8, 8); } }

        /// <summary>Blocks until the request has ended (it times out after 10 s).</summary>
        internal void WaitDone()
        {
            try
            {
                m_task.Wait(TimeSpan.FromSeconds(15));
            }
            catch (AggregateException)
            {
            }
        }

        /// <summary>URL-encodes as Unity does: UTF-8, space as '+', %xx in lower case.</summary>
        public static string EscapeURL(string s)
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte b in Encoding.UTF8.GetBytes(s ?? string.Empty))
            {
                if (b == ' ')
                {
                    sb.Append('+');
                }
                else if (b < 32 || b > 126 || Forbidden.IndexOf((char)b) >= 0)
                {
                    sb.Append('%').Append(b.ToString("x2"));
                }
                else
                {
                    sb.Append((char)b);
                }
            }
            return sb.ToString();
        }

        public void Dispose()
        {
            if (!isDone)
            {
                m_cancel.Cancel();
            }
        }
    }
}
