/*
 * Synchronous HTTP POST helpers that send a UTF-8 command and decode the JSON reply as T. Every
 * request comes from CreateRequest and shares one static cookie container per closed type T, so
 * cookies from one reply are sent with later requests of that T. Post writes the body directly.
 * GetPostServerRequstTestString writes it through an asynchronous callback and blocks on allDone
 * until the write finishes. Either path returns default(T) on any exception, for example null when
 * T is a reference type. Two static utilities build escaped query strings and gunzip a
 * byte-per-char string.
 */
using System;
using System.Collections;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;
using System.Threading;
using UnityEngine;

namespace GameNet.GameNetSender
{
    public class HttpSender<T>
    {
        private const string SERVER_URL = "http://api.game.example/index.php";
        private const string GATE_SERVER_URL = "http://api.game.example/index.php";

        /// <summary>
        /// Static, so one event is shared by all calls for the same T.
        /// </summary>
        public static ManualResetEvent allDone = new ManualResetEvent(false);
        private static CookieContainer m_cookieContainer = new CookieContainer();

        public static T RequstServerForData(string command)
        {
            return Post(SERVER_URL, command);
        }

        public static T RequstGateServerForData(string command)
        {
            return Post(GATE_SERVER_URL, command);
        }

        private static T Post(string url, string command)
        {
            try
            {
                byte[] payload = Encoding.UTF8.GetBytes(command);
                HttpWebRequest request = CreateRequest(url, payload.Length);

                using (Stream requestStream = request.GetRequestStream())
                {
                    requestStream.Write(payload, 0, payload.Length);
                }

                return ReadResult(request);
            }
            catch (Exception)
            {
                // Timeouts, network errors and JSON failures all end here, so callers cannot tell
                // a failed request from a reply that decoded to default(T).
                return default(T);
            }
        }

        public static T GetPostServerRequstTestString(string theCommand)
        {
            try
            {
                byte[] payload = Encoding.UTF8.GetBytes(theCommand);
                HttpWebRequest request = CreateRequest(SERVER_URL, payload.Length);

                // Reset comes before BeginGetRequestStream so that WaitOne blocks until
                // ReadCallback signals that this body has been written.
                allDone.Reset();
                request.BeginGetRequestStream(new AsyncCallback(ReadCallback), new object[] { request, payload });
                allDone.WaitOne();

                // The response is then read synchronously on the calling thread.
                return ReadResult(request);
            }
            catch (Exception)
            {
                return default(T);
            }
        }

        private static HttpWebRequest CreateRequest(string url, int length)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(new Uri(url));
            // The timeout is in milliseconds, so 10000 is ten seconds. ContentLength must equal
            // the number of bytes the caller later writes.
            request.Timeout = 10000;
            request.Method = "POST";
            request.ContentType = "application/octet-stream";
            request.CookieContainer = m_cookieContainer;
            request.ContentLength = length;
            return request;
        }

        /// <summary>The response's JSON as T; the response and its reader are closed, also when reading throws.</summary>
        private static T ReadResult(HttpWebRequest request)
        {
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.Default))
            {
                return JsonConvertor<T>.Json2Object(reader.ReadToEnd());
            }
        }

        private static void ReadCallback(IAsyncResult asynchronousResult)
        {
            // The state holds the request at index 0 and the payload at index 1, in the order
            // GetPostServerRequstTestString packs them.
            object[] state = (object[])asynchronousResult.AsyncState;
            HttpWebRequest request = (HttpWebRequest)state[0];
            Stream postStream = request.EndGetRequestStream(asynchronousResult);
            byte[] byteArray = (byte[])state[1];
            postStream.Write(byteArray, 0, byteArray.Length);
            postStream.Close();
            // Releases the thread waiting in GetPostServerRequstTestString.
            allDone.Set();
        }

        public static string buildQueryStringHashTable(Hashtable ht)
        {
            StringBuilder builder = new StringBuilder();
            foreach (DictionaryEntry entry in ht)
            {
                // Every pair is followed by "&", so {a:1} gives "a=1&" and an empty table gives
                // "". Pair order follows Hashtable enumeration.
                builder.Append(WWW.EscapeURL(entry.Key.ToString()) + "=" + WWW.EscapeURL(entry.Value.ToString()) + "&");
            }
            return builder.ToString();
        }

        public static string UnZipPhp(string value)
        {
            byte[] buffer = new byte[value.Length];
            int index = 0;
            // Each char is cast to a byte, keeping only its low 8 bits, so the input must carry
            // one byte per char.
            foreach (char item in value.ToCharArray())
            {
                buffer[index++] = (byte)item;
            }

            MemoryStream memoryStream = new MemoryStream(buffer);
            GZipStream zipStream = new GZipStream(memoryStream, CompressionMode.Decompress);
            MemoryStream outStream = new MemoryStream();
            // The read buffer is as long as the compressed input, and the loop repeats until Read
            // returns 0.
            byte[] chunk = new byte[buffer.Length];
            int chunkCount;
            while ((chunkCount = zipStream.Read(chunk, 0, chunk.Length)) > 0)
            {
                outStream.Write(chunk, 0, chunkCount);
            }
            buffer = outStream.ToArray();
            outStream.Close();
            int readCount = buffer.Length;

            StringBuilder builder = new StringBuilder(readCount);
            for (int i = 0; i < readCount; i++)
            {
                // Each decompressed byte becomes the char with the same code (0–255), for example
                // 0x41 becomes "A".
                builder.Append((char)buffer[i]);
            }

            zipStream.Close();
            memoryStream.Close();
            zipStream.Dispose();
            memoryStream.Dispose();
            return builder.ToString();
        }
    }
}
