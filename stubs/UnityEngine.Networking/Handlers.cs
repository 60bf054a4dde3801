// Replacement for UnityEngine.Networking: download handlers (buffer, texture) and the raw upload handler.
using System;
using System.Text;

namespace UnityEngine.Networking
{
    public class DownloadHandler : IDisposable
    {
        private byte[] received;
        private string receivedContentType;

        public bool isDone { get; private set; }

        public string error { get; private set; }

        public byte[] data
        {
            get { return GetData(); }
        }

        public string text
        {
            get { return GetText(); }
        }

        protected virtual byte[] GetData()
        {
            return received;
        }

        /// <summary>The body decoded with the charset the server named, or UTF-8.</summary>
        protected virtual string GetText()
        {
            if (received == null)
            {
                return null;
            }
            Encoding encoding = Encoding.UTF8;
            string charset = CharsetOf(receivedContentType);
            if (charset != null)
            {
                try
                {
                    encoding = Encoding.GetEncoding(charset);
                }
                catch (ArgumentException)
                {
                    encoding = Encoding.UTF8;
                }
            }
            string result = encoding.GetString(received);
            return result.Length > 0 && result[0] == '\uFEFF' ? result.Substring(1) : result;
        }

        /// <summary>Called on the main thread with the whole body; returns an error text if it could not be processed.</summary>
        protected virtual string ProcessBody(byte[] body, string contentType)
        {
            return null;
        }

        /// <summary>
        /// The body is delivered once, whole, after the response has ended, so data stays null
        /// until then. The public DownloadHandler instead feeds subclasses in chunks through
        /// ReceiveData and then calls CompleteContent.
        /// </summary>
        internal string Receive(byte[] body, string contentType)
        {
            received = body;
            receivedContentType = contentType;
            string failure = ProcessBody(body, contentType);
            error = failure;
            isDone = true;
            return failure;
        }

        public virtual void Dispose()
        {
        }

        private static string CharsetOf(string contentType)
        {
            if (string.IsNullOrEmpty(contentType))
            {
                return null;
            }
            foreach (string part in contentType.Split(';'))
            {
                string p = part.Trim();
                if (p.StartsWith("charset=", StringComparison.OrdinalIgnoreCase))
                {
                    return p.Substring("charset=".Length).Trim('"', '\'', ' ');
                }
            }
            return null;
        }
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler
    {
        public static string GetContent(UnityWebRequest www)
        {
            // This returns null when the handler is missing and accepts any handler type. Unity
            // throws when the handler is missing or is not a DownloadHandlerBuffer.
            return www.downloadHandler?.text;
        }
    }

    public sealed class DownloadHandlerTexture : DownloadHandler
    {
        private readonly bool readable;
        private Texture2D decoded;

        public DownloadHandlerTexture() : this(true)
        {
        }

        public DownloadHandlerTexture(bool readable)
        {
            this.readable = readable;
        }

        public Texture2D texture
        {
            get { return decoded; }
        }

        public static Texture2D GetContent(UnityWebRequest www)
        {
            if (www.downloadHandler is DownloadHandlerTexture handler)
            {
                return handler.texture;
            }
            throw new InvalidOperationException("The UnityWebRequest does not have a DownloadHandlerTexture");
        }

        protected override string GetText()
        {
            throw new NotSupportedException("Raw text access is not supported for texture downloads");
        }

        protected override string ProcessBody(byte[] body, string contentType)
        {
            var texture = new Texture2D(2, 2);
            bool ok = texture.LoadImage(body, !readable);
            decoded = texture;
            return ok ? null : "Failed to decode downloaded image";
        }
    }

    public class UploadHandler : IDisposable
    {
        private string type;

        protected UploadHandler(byte[] data)
        {
            this.data = data;
        }

        public byte[] data { get; }

        public string contentType
        {
            get { return type; }
            set { type = value; }
        }

        public virtual void Dispose()
        {
        }
    }

    public sealed class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data) : base(data)
        {
        }
    }
}
