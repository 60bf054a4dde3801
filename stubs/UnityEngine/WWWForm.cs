// Stand-in for UnityEngine (engine host): WWWForm, a form of text fields and files sent as multipart/form-data.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class WWWForm
    {
        private readonly List<Part> parts = new List<Part>();
        private readonly string boundary;
        private bool containsFiles;

        public WWWForm()
        {
            boundary = "unity-" + Guid.NewGuid().ToString("N");
        }

        // One field of the form: a text value (FileName null) or file bytes.
        public sealed class Part
        {
            public string Name { get; internal set; }
            public string Value { get; internal set; }
            public byte[] Data { get; internal set; }
            public string FileName { get; internal set; }
            public string MimeType { get; internal set; }
        }

        // The fields in the order added (for replacements that build their own request).
        public IReadOnlyList<Part> Parts
        {
            get { return parts; }
        }

        public void AddField(string fieldName, string value)
        {
            AddField(fieldName, value, Encoding.UTF8);
        }

        public void AddField(string fieldName, string value, Encoding e)
        {
            // In this stub the part's Content-Type always names utf-8, whatever encoding e is
            // passed; Unity names the charset of e there.
            parts.Add(new Part { Name = fieldName, Value = value ?? string.Empty, Data = e.GetBytes(value ?? string.Empty), MimeType = "text/plain; charset=\"utf-8\"" });
        }

        public void AddField(string fieldName, int i)
        {
            AddField(fieldName, i.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        public void AddBinaryData(string fieldName, byte[] contents)
        {
            AddBinaryData(fieldName, contents, null, null);
        }

        public void AddBinaryData(string fieldName, byte[] contents, string fileName)
        {
            AddBinaryData(fieldName, contents, fileName, null);
        }

        public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType)
        {
            containsFiles = true;
            parts.Add(new Part
            {
                Name = fieldName,
                Data = contents ?? Array.Empty<byte>(),
                FileName = fileName ?? fieldName + ".dat",
                MimeType = mimeType ?? "application/octet-stream"
            });
        }

        public Dictionary<string, string> headers
        {
            get
            {
                var h = new Dictionary<string, string>();
                h["Content-Type"] = containsFiles
                    ? "multipart/form-data; boundary=\"" + boundary + "\""
                    : "application/x-www-form-urlencoded";
                return h;
            }
        }

        public byte[] data
        {
            get
            {
                if (!containsFiles)
                {
                    var sb = new StringBuilder();
                    foreach (Part p in parts)
                    {
                        if (sb.Length > 0)
                        {
                            sb.Append('&');
                        }
                        sb.Append(Uri.EscapeDataString(p.Name)).Append('=').Append(Uri.EscapeDataString(p.Value ?? string.Empty));
                    }
                    return Encoding.UTF8.GetBytes(sb.ToString());
                }
                using var ms = new MemoryStream();
                foreach (Part p in parts)
                {
                    Write(ms, "--" + boundary + "\r\n");
                    if (p.FileName == null)
                    {
                        Write(ms, "Content-Type: " + p.MimeType + "\r\n");
                        Write(ms, "Content-disposition: form-data; name=\"" + p.Name + "\"\r\n\r\n");
                    }
                    else
                    {
                        Write(ms, "Content-Type: " + p.MimeType + "\r\n");
                        Write(ms, "Content-disposition: form-data; name=\"" + p.Name + "\"; filename=\"" + p.FileName + "\"\r\n\r\n");
                    }
                    ms.Write(p.Data, 0, p.Data.Length);
                    Write(ms, "\r\n");
                }
                Write(ms, "--" + boundary + "--\r\n");
                return ms.ToArray();
            }
        }

        private static void Write(Stream s, string text)
        {
            byte[] b = Encoding.UTF8.GetBytes(text);
            s.Write(b, 0, b.Length);
        }
    }
}
