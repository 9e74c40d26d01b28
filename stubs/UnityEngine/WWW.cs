// Stand-in for Unity's WWW (UnityEngine): a path without a scheme reads the file, http and https
// make a real request; either is done when the WWW is made, before the coroutine yielding it goes on.
using System;
using System.Buffers.Binary;
using System.IO;
using System.Net.Http;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction
    {
        private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        private readonly byte[] bytes = new byte[0];

        // null on success, the failure otherwise.
        public readonly string error;

        public WWW(string url)
        {
            try
            {
                if (url.StartsWith("http://") || url.StartsWith("https://"))
                {
                    using (HttpResponseMessage response = client.Send(new HttpRequestMessage(HttpMethod.Get, url)))
                    using (MemoryStream body = new MemoryStream())
                    {
                        response.Content.ReadAsStream().CopyTo(body);
                        bytes = body.ToArray();
                        if (!response.IsSuccessStatusCode)
                        {
                            error = (int)response.StatusCode + " " + response.ReasonPhrase;
                        }
                    }
                }
                else
                {
                    bytes = File.ReadAllBytes(url);
                }
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }

        public string text
        {
            get { return System.Text.Encoding.UTF8.GetString(bytes); }
        }

        // A PNG gives its width and height in its header; anything else is Unity's 8 x 8 question mark.
        public Texture2D texture
        {
            get
            {
                bool png = bytes.Length >= 24 && bytes[1] == 'P' && bytes[2] == 'N' && bytes[3] == 'G';
                return png ? new Texture2D(BinaryPrimitives.ReadInt32BigEndian(bytes.AsSpan(16)), BinaryPrimitives.ReadInt32BigEndian(bytes.AsSpan(20))) : new Texture2D(8, 8);
            }
        }

        public override bool keepWaiting { get { return false; } }
    }
}
