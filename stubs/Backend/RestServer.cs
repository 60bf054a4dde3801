// Stand-in for the game's REST backend: a loopback HTTP server answering each path with the JSON of its response file
// (or a PNG file of the folder with its bytes), 404 otherwise.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Backend
{
    public sealed class RestRequest
    {
        public string Method { get; internal set; }

        // Path after the server's prefix, e.g. "game/poker/history".
        public string Path { get; internal set; }

        // Query and form fields in the order received; an uploaded file shows as "<file name, type, n bytes>".
        public IList<KeyValuePair<string, string>> Fields { get; internal set; }

        public string Authorization { get; internal set; }

        public int StatusCode { get; internal set; }

        public string Field(string name)
        {
            foreach (var field in Fields)
            {
                if (field.Key == name)
                {
                    return field.Value;
                }
            }
            return null;
        }

        public override string ToString()
        {
            var text = new StringBuilder();
            text.Append(Method).Append(" /").Append(Path);
            foreach (var field in Fields)
            {
                text.Append(' ').Append(field.Key).Append('=').Append(OneLine(field.Value));
            }
            text.Append(" -> ").Append(StatusCode);
            return text.ToString();
        }

        private static string OneLine(string value)
        {
            return (value ?? "").Replace("\r", "\\r").Replace("\n", "\\n");
        }
    }

    public sealed class RestServer : IDisposable
    {
        private readonly HttpListener listener;
        private readonly string basePath;
        private readonly Dictionary<string, KeyValuePair<int, string>> overrides = new Dictionary<string, KeyValuePair<int, string>>();
        private readonly List<RestRequest> requests = new List<RestRequest>();
        private readonly Thread loop;

        private RestServer(HttpListener listener, string baseUrl, string folder)
        {
            this.listener = listener;
            BaseUrl = baseUrl;
            Folder = folder;
            basePath = new Uri(baseUrl).AbsolutePath;
            Log = Console.Out;
            loop = new Thread(Serve) { IsBackground = true, Name = "Backend.RestServer" };
            loop.Start();
        }

        // The base URL for ConnectionConfigs.apiUrl (ends with "/"); paths are appended to it.
        public string BaseUrl { get; private set; }

        public int Port
        {
            get { return new Uri(BaseUrl).Port; }
        }

        // Folder of response files: "<path>.json" answers the path, e.g. "game/poker/history.json".
        public string Folder { get; private set; }

        // Where the one line per request goes (stdout by default; null for none).
        public TextWriter Log { get; set; }

        // Every request answered so far, oldest first.
        public IList<RestRequest> Requests
        {
            get
            {
                lock (requests)
                {
                    return requests.ToArray();
                }
            }
        }

        public event Action<RestRequest> RequestServed;

        // The shipped response folder: Backend/responses next to the program, else stubs/Backend/responses
        // found above it (running from the source tree).
        public static string DefaultFolder
        {
            get
            {
                var beside = Path.Combine(AppContext.BaseDirectory, "Backend", "responses");
                if (Directory.Exists(beside))
                {
                    return beside;
                }
                for (var dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
                {
                    var candidate = Path.Combine(dir.FullName, "stubs", "Backend", "responses");
                    if (Directory.Exists(candidate))
                    {
                        return candidate;
                    }
                }
                return beside;
            }
        }

        // Starts on the loopback address with a free port, serving the given folder (null: DefaultFolder).
        public static RestServer Start(string folder = null)
        {
            return Start("http://" + IPAddress.Loopback + ":0/", folder);
        }

        // Starts listening on prefix (e.g. "http://localhost:8090/api/"); port 0 picks a free port.
        public static RestServer Start(string prefix, string folder)
        {
            if (string.IsNullOrEmpty(prefix))
            {
                throw new ArgumentException("A prefix such as http://localhost:0/ is needed.", nameof(prefix));
            }
            if (!prefix.EndsWith("/"))
            {
                prefix += "/";
            }
            folder = Path.GetFullPath(string.IsNullOrEmpty(folder) ? DefaultFolder : folder);
            var uri = new Uri(prefix);
            for (int attempt = 0; ; attempt++)
            {
                int port = uri.Port == 0 ? FreePort() : uri.Port;
                var builder = new UriBuilder(uri) { Port = port };
                var url = builder.Uri.AbsoluteUri;
                var listener = new HttpListener();
                listener.Prefixes.Add(url);
                try
                {
                    listener.Start();
                }
                catch (HttpListenerException)
                {
                    listener.Close();
                    if (uri.Port != 0 || attempt >= 10)
                    {
                        throw;
                    }
                    continue;
                }
                return new RestServer(listener, url, folder);
            }
        }

        // Answers path with body instead of its file until cleared (status 200 unless given).
        public void SetResponse(string path, string body)
        {
            SetResponse(path, 200, body);
        }

        public void SetResponse(string path, int statusCode, string body)
        {
            lock (overrides)
            {
                overrides[Normalize(path)] = new KeyValuePair<int, string>(statusCode, body);
            }
        }

        public void ClearResponse(string path)
        {
            lock (overrides)
            {
                overrides.Remove(Normalize(path));
            }
        }

        public void ClearResponses()
        {
            lock (overrides)
            {
                overrides.Clear();
            }
        }

        // Forgets the requests answered so far.
        public void ClearRequests()
        {
            lock (requests)
            {
                requests.Clear();
            }
        }

        public void Stop()
        {
            if (listener.IsListening)
            {
                listener.Stop();
            }
            listener.Close();
        }

        public void Dispose()
        {
            Stop();
        }

        private static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private static string Normalize(string path)
        {
            path = (path ?? "").Trim();
            int query = path.IndexOf('?');
            if (query >= 0)
            {
                path = path.Substring(0, query);
            }
            return path.Trim('/');
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Answer(context));
            }
        }

        private void Answer(HttpListenerContext context)
        {
            var request = new RestRequest
            {
                Method = context.Request.HttpMethod,
                Path = RelativePath(context.Request.Url.AbsolutePath),
                Fields = new List<KeyValuePair<string, string>>(),
                Authorization = context.Request.Headers["Authorization"]
            };
            int status;
            string body;
            byte[] image = null;
            try
            {
                ReadFields(context.Request, request.Fields);
                body = Find(request.Path, out status);
                image = body == null ? FindImage(request.Path) : null;
                if (body == null && image == null)
                {
                    status = 404;
                    body = "{\"status\":0,\"message\":\"Not found: " + request.Path.Replace("\"", "") + "\"}";
                }
                else if (body != null)
                {
                    body = Fill(body, request);
                }
            }
            catch (Exception ex)
            {
                status = 500;
                body = "{\"status\":0,\"message\":\"Server error\"}";
                Write("[Backend] error answering /" + request.Path + ": " + ex.Message);
            }
            request.StatusCode = status;
            lock (requests)
            {
                requests.Add(request);
            }
            Write("[Backend] " + request);
            try
            {
                var bytes = image ?? Encoding.UTF8.GetBytes(body);
                context.Response.StatusCode = status;
                context.Response.ContentType = image != null ? "image/png" : "application/json; charset=utf-8";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
            catch (Exception ex)
            {
                Write("[Backend] error sending /" + request.Path + ": " + ex.Message);
            }
            RequestServed?.Invoke(request);
        }

        private void Write(string line)
        {
            var log = Log;
            if (log != null)
            {
                lock (log)
                {
                    log.WriteLine(line);
                    log.Flush();
                }
            }
        }

        private string RelativePath(string absolutePath)
        {
            var path = Uri.UnescapeDataString(absolutePath);
            if (path.StartsWith(basePath, StringComparison.Ordinal))
            {
                path = path.Substring(basePath.Length);
            }
            return path.Trim('/');
        }

        private string Find(string path, out int status)
        {
            status = 200;
            lock (overrides)
            {
                KeyValuePair<int, string> answer;
                if (overrides.TryGetValue(path, out answer))
                {
                    status = answer.Key;
                    return answer.Value;
                }
            }
            var file = FolderFile(path + ".json");
            return file != null ? File.ReadAllText(file) : null;
        }

        // "<path>" that names a PNG file of the folder, such as "images/custom_ad.png", answers with its bytes.
        private byte[] FindImage(string path)
        {
            var file = path.EndsWith(".png", StringComparison.Ordinal) ? FolderFile(path) : null;
            return file != null ? File.ReadAllBytes(file) : null;
        }

        // The file of the folder that the path names, or null when there is none or the path leaves the folder.
        private string FolderFile(string path)
        {
            if (path.Split('/').Any(part => part.Length == 0 || part == "." || part == ".." || part.Contains('\\')))
            {
                return null;
            }
            var file = Path.Combine(Folder, path.Replace('/', Path.DirectorySeparatorChar));
            return File.Exists(file) ? file : null;
        }

        // "{{name}}" in a response is replaced by the request's field of that name (JSON-escaped, empty if absent);
        // "{{base_url}}" by this server's base URL, so a response can point at a file that it serves.
        private string Fill(string body, RestRequest request)
        {
            var text = new StringBuilder();
            int at = 0;
            while (true)
            {
                int open = body.IndexOf("{{", at, StringComparison.Ordinal);
                int close = open < 0 ? -1 : body.IndexOf("}}", open + 2, StringComparison.Ordinal);
                if (close < 0)
                {
                    text.Append(body, at, body.Length - at);
                    return text.ToString();
                }
                text.Append(body, at, open - at);
                var name = body.Substring(open + 2, close - open - 2).Trim();
                var value = (name == "base_url" ? BaseUrl : request.Field(name)) ?? "";
                text.Append(value.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\n", "\\n").Replace("\r", "\\r"));
                at = close + 2;
            }
        }

        private static void ReadFields(HttpListenerRequest request, IList<KeyValuePair<string, string>> fields)
        {
            AddUrlEncoded(request.Url.Query.TrimStart('?'), fields);
            if (!request.HasEntityBody)
            {
                return;
            }
            byte[] body;
            using (var memory = new MemoryStream())
            {
                request.InputStream.CopyTo(memory);
                body = memory.ToArray();
            }
            var type = request.ContentType ?? "";
            if (type.StartsWith("application/x-www-form-urlencoded", StringComparison.OrdinalIgnoreCase))
            {
                AddUrlEncoded(Encoding.UTF8.GetString(body), fields);
            }
            else if (type.StartsWith("multipart/form-data", StringComparison.OrdinalIgnoreCase))
            {
                AddMultipart(body, Parameter(type, "boundary"), fields);
            }
            else if (body.Length > 0)
            {
                fields.Add(new KeyValuePair<string, string>("<body>", Encoding.UTF8.GetString(body)));
            }
        }

        private static void AddUrlEncoded(string text, IList<KeyValuePair<string, string>> fields)
        {
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            foreach (var pair in text.Split('&'))
            {
                if (pair.Length == 0)
                {
                    continue;
                }
                int equals = pair.IndexOf('=');
                var name = equals < 0 ? pair : pair.Substring(0, equals);
                var value = equals < 0 ? "" : pair.Substring(equals + 1);
                fields.Add(new KeyValuePair<string, string>(Decode(name), Decode(value)));
            }
        }

        private static string Decode(string text)
        {
            return Uri.UnescapeDataString(text.Replace('+', ' '));
        }

        // Multipart parts are split on the raw bytes (read as Latin-1, one char per byte); text
        // values are then decoded as UTF-8.
        private static void AddMultipart(byte[] body, string boundary, IList<KeyValuePair<string, string>> fields)
        {
            if (string.IsNullOrEmpty(boundary))
            {
                return;
            }
            var latin = Encoding.Latin1.GetString(body);
            var delimiter = "--" + boundary;
            var parts = latin.Split(new[] { delimiter }, StringSplitOptions.None);
            for (int i = 1; i < parts.Length; i++)
            {
                var part = parts[i];
                if (part.StartsWith("--"))
                {
                    break;
                }
                int headerEnd = part.IndexOf("\r\n\r\n", StringComparison.Ordinal);
                if (headerEnd < 0)
                {
                    continue;
                }
                var headers = part.Substring(0, headerEnd).Trim();
                var content = part.Substring(headerEnd + 4);
                if (content.EndsWith("\r\n"))
                {
                    content = content.Substring(0, content.Length - 2);
                }
                string disposition = null;
                string contentType = null;
                foreach (var line in headers.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries))
                {
                    if (line.StartsWith("Content-Disposition:", StringComparison.OrdinalIgnoreCase))
                    {
                        disposition = line.Substring(20).Trim();
                    }
                    else if (line.StartsWith("Content-Type:", StringComparison.OrdinalIgnoreCase))
                    {
                        contentType = line.Substring(13).Trim();
                    }
                }
                if (disposition == null)
                {
                    continue;
                }
                var name = Parameter(disposition, "name") ?? "";
                var fileName = Parameter(disposition, "filename");
                if (fileName != null)
                {
                    fields.Add(new KeyValuePair<string, string>(name, "<file " + fileName + ", " + (contentType ?? "application/octet-stream") + ", " + content.Length + " bytes>"));
                }
                else
                {
                    fields.Add(new KeyValuePair<string, string>(name, Encoding.UTF8.GetString(Encoding.Latin1.GetBytes(content))));
                }
            }
        }

        // Value of `key=value` or `key="value"` inside a header such as Content-Type or Content-Disposition.
        private static string Parameter(string header, string key)
        {
            foreach (var piece in header.Split(';'))
            {
                var item = piece.Trim();
                int equals = item.IndexOf('=');
                if (equals > 0 && string.Equals(item.Substring(0, equals).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    return item.Substring(equals + 1).Trim().Trim('"');
                }
            }
            return null;
        }
    }
}
