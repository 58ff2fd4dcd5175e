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

        public static ManualResetEvent allDone = new ManualResetEvent(false);
        private static CookieContainer m_cookieContainer = new CookieContainer();

        public static T RequstServerForData(string command)
        {
            try
            {
                byte[] payload = Encoding.UTF8.GetBytes(command);
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(new Uri(SERVER_URL));
                request.Timeout = 10000;
                request.Method = "POST";
                request.ContentType = "application/octet-stream";
                request.CookieContainer = m_cookieContainer;
                request.ContentLength = payload.Length;

                Stream requestStream = request.GetRequestStream();
                requestStream.Write(payload, 0, payload.Length);

                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.Default);
                string json = reader.ReadToEnd();
                T result = JsonConvertor<T>.Json2Object(json);

                reader.Close();
                response.Close();
                requestStream.Close();
                return result;
            }
            catch (Exception)
            {
                return default(T);
            }
        }

        public static T RequstGateServerForData(string command)
        {
            try
            {
                byte[] payload = Encoding.UTF8.GetBytes(command);
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(new Uri(GATE_SERVER_URL));
                request.Timeout = 10000;
                request.Method = "POST";
                request.ContentType = "application/octet-stream";
                request.CookieContainer = m_cookieContainer;
                request.ContentLength = payload.Length;

                Stream requestStream = request.GetRequestStream();
                requestStream.Write(payload, 0, payload.Length);

                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.Default);
                string json = reader.ReadToEnd();
                T result = JsonConvertor<T>.Json2Object(json);

                reader.Close();
                response.Close();
                requestStream.Close();
                return result;
            }
            catch (Exception)
            {
                return default(T);
            }
        }

        public static T GetPostServerRequstTestString(string theCommand)
        {
            try
            {
                byte[] payload = Encoding.UTF8.GetBytes(theCommand);
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(new Uri(SERVER_URL));
                request.Timeout = 10000;
                request.Method = "POST";
                request.ContentType = "application/octet-stream";
                request.CookieContainer = m_cookieContainer;
                request.ContentLength = payload.Length;

                request.BeginGetRequestStream(new AsyncCallback(ReadCallback), request);
                allDone.WaitOne();

                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.Default);
                string json = reader.ReadToEnd();
                T result = JsonConvertor<T>.Json2Object(json);

                reader.Close();
                response.Close();
                return result;
            }
            catch (Exception)
            {
                return default(T);
            }
        }

        private static void ReadCallback(IAsyncResult asynchronousResult)
        {
            HttpWebRequest request = (HttpWebRequest)asynchronousResult.AsyncState;
            Stream postStream = request.EndGetRequestStream(asynchronousResult);
            Console.WriteLine("Please enter the input data to be posted:");
            string postData = Console.ReadLine();
            byte[] byteArray = Encoding.UTF8.GetBytes(postData);
            postStream.Write(byteArray, 0, byteArray.Length);
            postStream.Close();
            allDone.Set();
        }

        public static string buildQueryStringHashTable(Hashtable ht)
        {
            StringBuilder builder = new StringBuilder();
            foreach (DictionaryEntry entry in ht)
            {
                builder.Append(WWW.EscapeURL(entry.Key.ToString()) + "=" + WWW.EscapeURL(entry.Value.ToString()) + "&");
            }
            return builder.ToString();
        }

        public static string UnZipPhp(string value)
        {
            byte[] buffer = new byte[value.Length];
            int index = 0;
            foreach (char item in value.ToCharArray())
            {
                buffer[index++] = (byte)item;
            }

            MemoryStream memoryStream = new MemoryStream(buffer);
            GZipStream zipStream = new GZipStream(memoryStream, CompressionMode.Decompress);
            buffer = new byte[buffer.Length];
            int readCount = zipStream.Read(buffer, 0, buffer.Length);

            StringBuilder builder = new StringBuilder(readCount);
            for (int i = 0; i < readCount; i++)
            {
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
