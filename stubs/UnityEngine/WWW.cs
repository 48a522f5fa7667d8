// Stand-in for the Unity engine (see README.md): WWW, a real HTTP request.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW
    {
        static readonly HttpClient client = new HttpClient();
        readonly Task<byte[]> request;
        public string url;

        public WWW(string url)
        {
            this.url = url;
            request = client.GetByteArrayAsync(url);
        }

        public bool isDone => request.IsCompleted;
        // Null when the request failed (a 404, no server); error then tells why.
        public byte[] bytes => request.ContinueWith(t => { }).Wait(TimeSpan.FromSeconds(30)) && request.IsCompletedSuccessfully ? request.Result : null;
        public string error => isDone && request.IsFaulted ? request.Exception.InnerException.Message : null;
        public string text => bytes == null ? "" : System.Text.Encoding.UTF8.GetString(bytes);

        // A Texture2D of the image's size, read from the PNG header; null when it isn't an image.
        public Texture2D texture
        {
            get
            {
                var b = bytes;
                if (b == null || b.Length < 24 || b[0] != 0x89 || b[1] != 'P' || b[2] != 'N' || b[3] != 'G') return null;
                return new Texture2D(BigEndian(b, 16), BigEndian(b, 20));
            }
        }

        static int BigEndian(byte[] b, int i) => b[i] << 24 | b[i + 1] << 16 | b[i + 2] << 8 | b[i + 3];
    }
}
