// Replacement for UnityEngine.Networking: UnityWebRequest doing real HTTP through HttpClient, settled on the main thread via EngineHost.Post.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal UnityWebRequestAsyncOperation(UnityWebRequest request)
        {
            webRequest = request;
        }

        public UnityWebRequest webRequest { get; }

        internal void Finish()
        {
            Complete();
        }
    }

    public class UnityWebRequest : IDisposable
    {
        public enum Result
        {
            InProgress = 0,
            Success = 1,
            ConnectionError = 2,
            ProtocolError = 3,
            DataProcessingError = 4
        }

        public const string kHttpVerbGET = "GET";
        public const string kHttpVerbPOST = "POST";

        /// <summary>
        /// There is no redirectLimit or certificateHandler here. HttpClient follows redirects up to
        /// its own handler maximum and checks certificates with its default validation, while
        /// UnityWebRequest stops after redirectLimit hops.
        /// </summary>
        private static readonly HttpClient client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = true })
        {
            Timeout = Timeout.InfiniteTimeSpan
        };

        private readonly Dictionary<string, string> requestHeaders = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private Dictionary<string, string> responseHeaders;
        private CancellationTokenSource cancel;
        private UnityWebRequestAsyncOperation operation;
        private bool aborted;
        private bool disposed;

        public UnityWebRequest() : this(null, kHttpVerbGET, null, null)
        {
        }

        public UnityWebRequest(string url) : this(url, kHttpVerbGET, null, null)
        {
        }

        public UnityWebRequest(string url, string method) : this(url, method, null, null)
        {
        }

        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler)
        {
            this.url = url;
            this.method = method ?? kHttpVerbGET;
            this.downloadHandler = downloadHandler;
            this.uploadHandler = uploadHandler;
        }

        public string url { get; set; }

        public string method { get; set; }

        /// <summary>Seconds before the request is given up; 0 waits for ever.</summary>
        public int timeout { get; set; }

        public DownloadHandler downloadHandler { get; set; }

        public UploadHandler uploadHandler { get; set; }

        public bool disposeDownloadHandlerOnDispose { get; set; } = true;

        public long responseCode { get; private set; }

        public string error { get; private set; }

        public Result result { get; private set; } = Result.InProgress;

        public bool isDone { get; private set; }

        public bool isNetworkError
        {
            get { return result == Result.ConnectionError; }
        }

        public bool isHttpError
        {
            get { return result == Result.ProtocolError; }
        }

        public bool isModifiable
        {
            get { return operation == null; }
        }

        /// <summary>
        /// Progress is -1 before sending, 0 while in flight and 1 once settled, because the body
        /// and the byte counts below arrive all at once. Unity reports growing fractions and counts
        /// during the transfer.
        /// </summary>
        public float downloadProgress
        {
            get { return isDone ? 1f : (operation == null ? -1f : 0f); }
        }

        public ulong downloadedBytes { get; private set; }

        public ulong uploadedBytes { get; private set; }

        public static UnityWebRequest Get(string uri)
        {
            return new UnityWebRequest(uri, kHttpVerbGET, new DownloadHandlerBuffer(), null);
        }

        public static UnityWebRequest Post(string uri, WWWForm formData)
        {
            var request = new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), null);
            if (formData != null)
            {
                byte[] body = formData.data;
                var upload = new UploadHandlerRaw(body != null && body.Length > 0 ? body : null);
                foreach (KeyValuePair<string, string> header in formData.headers)
                {
                    if (string.Equals(header.Key, "Content-Type", StringComparison.OrdinalIgnoreCase))
                    {
                        upload.contentType = header.Value;
                    }
                    else
                    {
                        request.SetRequestHeader(header.Key, header.Value);
                    }
                }
                request.uploadHandler = upload;
            }
            return request;
        }

        public void SetRequestHeader(string name, string value)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentException("Cannot set a request header with a null or empty name");
            }
            if (value == null)
            {
                throw new ArgumentException("Cannot set a request header with a null value");
            }
            if (!isModifiable)
            {
                throw new InvalidOperationException("UnityWebRequest has already been sent and its request headers cannot be altered");
            }
            requestHeaders[name] = value;
        }

        public string GetRequestHeader(string name)
        {
            return requestHeaders.TryGetValue(name, out string value) ? value : string.Empty;
        }

        public string GetResponseHeader(string name)
        {
            if (responseHeaders != null && responseHeaders.TryGetValue(name, out string value))
            {
                return value;
            }
            return null;
        }

        /// <summary>
        /// Starts the request on a background task; its results are applied, and the returned
        /// operation completes, at the start of a later frame.
        /// </summary>
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (disposed)
            {
                throw new ObjectDisposedException(nameof(UnityWebRequest));
            }
            if (operation != null)
            {
                throw new InvalidOperationException("UnityWebRequest has already been sent; cannot begin sending the request again");
            }
            operation = new UnityWebRequestAsyncOperation(this);
            cancel = timeout > 0 ? new CancellationTokenSource(TimeSpan.FromSeconds(timeout)) : new CancellationTokenSource();
            HttpRequestMessage message;
            try
            {
                message = BuildMessage();
            }
            catch (Exception e) when (e is UriFormatException || e is ArgumentException || e is FormatException)
            {
                Settle(new Outcome { Result = Result.ConnectionError, Error = "Cannot connect to destination host" });
                return operation;
            }
            if (Application.internetReachability == NetworkReachability.NotReachable && !message.RequestUri.IsLoopback)
            {
                Settle(new Outcome { Result = Result.ConnectionError, Error = "Cannot resolve destination host" });
                return operation;
            }
            CancellationToken token = cancel.Token;
            Task.Run(() => Execute(message, token));
            return operation;
        }

        public void Abort()
        {
            if (operation == null || isDone)
            {
                return;
            }
            aborted = true;
            cancel?.Cancel();
        }

        public void Dispose()
        {
            if (disposed)
            {
                return;
            }
            disposed = true;
            Abort();
            if (disposeDownloadHandlerOnDispose)
            {
                downloadHandler?.Dispose();
            }
            // The upload handler is always disposed. There is no disposeUploadHandlerOnDispose
            // switch as in Unity, where clearing that switch keeps the handler alive after the
            // request is disposed.
            uploadHandler?.Dispose();
        }

        private sealed class Outcome
        {
            internal Result Result;
            internal string Error;
            internal long Code;
            internal byte[] Body;
            internal string ContentType;
            internal Dictionary<string, string> Headers;
            internal ulong Sent;
        }

        private static string NormalizeUrl(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                throw new ArgumentException("URL is empty");
            }
            return value.Contains("://") ? value : "http://" + value;
        }

        private HttpRequestMessage BuildMessage()
        {
            var message = new HttpRequestMessage(new HttpMethod(method), new Uri(NormalizeUrl(url)));
            byte[] body = uploadHandler?.data;
            if (body != null)
            {
                var content = new ByteArrayContent(body);
                string contentType = uploadHandler.contentType;
                if (requestHeaders.TryGetValue("Content-Type", out string headerType))
                {
                    contentType = headerType;
                }
                if (!string.IsNullOrEmpty(contentType))
                {
                    content.Headers.Remove("Content-Type");
                    content.Headers.TryAddWithoutValidation("Content-Type", contentType);
                }
                message.Content = content;
            }
            foreach (KeyValuePair<string, string> header in requestHeaders)
            {
                if (string.Equals(header.Key, "Content-Type", StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                if (!message.Headers.TryAddWithoutValidation(header.Key, header.Value) && message.Content != null)
                {
                    message.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
                }
            }
            return message;
        }

        private async Task Execute(HttpRequestMessage message, CancellationToken token)
        {
            var outcome = new Outcome();
            try
            {
                outcome.Sent = (ulong)(uploadHandler?.data?.Length ?? 0);
                using (HttpResponseMessage response = await client.SendAsync(message, HttpCompletionOption.ResponseContentRead, token).ConfigureAwait(false))
                {
                    outcome.Code = (long)response.StatusCode;
                    outcome.Body = await response.Content.ReadAsByteArrayAsync(token).ConfigureAwait(false);
                    outcome.ContentType = response.Content.Headers.ContentType?.ToString();
                    outcome.Headers = CollectHeaders(response);
                    if (outcome.Code >= 400)
                    {
                        outcome.Result = Result.ProtocolError;
                        outcome.Error = "HTTP/1.1 " + outcome.Code + " " + response.ReasonPhrase;
                    }
                    else
                    {
                        outcome.Result = Result.Success;
                    }
                }
            }
            catch (OperationCanceledException)
            {
                outcome.Result = Result.ConnectionError;
                outcome.Error = aborted ? "Request aborted" : "Request timeout";
            }
            catch (HttpRequestException e)
            {
                outcome.Result = Result.ConnectionError;
                outcome.Error = e.InnerException != null ? e.InnerException.Message : e.Message;
            }
            catch (Exception e)
            {
                outcome.Result = Result.ConnectionError;
                outcome.Error = e.Message;
            }
            finally
            {
                message.Dispose();
            }
            EngineHost.Post(() => Settle(outcome));
        }

        private static Dictionary<string, string> CollectHeaders(HttpResponseMessage response)
        {
            var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (KeyValuePair<string, IEnumerable<string>> header in response.Headers)
            {
                headers[header.Key] = string.Join(", ", header.Value);
            }
            foreach (KeyValuePair<string, IEnumerable<string>> header in response.Content.Headers)
            {
                headers[header.Key] = string.Join(", ", header.Value);
            }
            return headers;
        }

        /// <summary>Main thread: hands the body to the download handler, records the result and completes the operation.</summary>
        private void Settle(Outcome outcome)
        {
            responseCode = outcome.Code;
            responseHeaders = outcome.Headers;
            uploadedBytes = outcome.Sent;
            result = outcome.Result;
            error = outcome.Error;
            if (outcome.Body != null)
            {
                downloadedBytes = (ulong)outcome.Body.Length;
                if (downloadHandler != null && !aborted)
                {
                    string failure = downloadHandler.Receive(outcome.Body, outcome.ContentType);
                    if (failure != null && result == Result.Success)
                    {
                        result = Result.DataProcessingError;
                        error = failure;
                    }
                }
            }
            isDone = true;
            cancel?.Dispose();
            cancel = null;
            operation.Finish();
        }
    }

    public static class UnityWebRequestTexture
    {
        public static UnityWebRequest GetTexture(string uri)
        {
            return GetTexture(uri, false);
        }

        public static UnityWebRequest GetTexture(string uri, bool nonReadable)
        {
            return new UnityWebRequest(uri, UnityWebRequest.kHttpVerbGET, new DownloadHandlerTexture(!nonReadable), null);
        }
    }
}
