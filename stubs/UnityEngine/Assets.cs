// Stand-in for UnityEngine (engine host): asset types (Sprite, Texture2D keeping its bytes, AudioClip, Font, Material, RenderTexture).
using System;

namespace UnityEngine
{
    public enum TextureFormat
    {
        Alpha8 = 1,
        ARGB4444 = 2,
        RGB24 = 3,
        RGBA32 = 4,
        ARGB32 = 5,
        ETC2_RGBA1 = 46
    }

    public enum FilterMode
    {
        Point,
        Bilinear,
        Trilinear
    }

    public class Texture : Object
    {
        internal int w;
        internal int h;

        public virtual int width
        {
            get { return w; }
            set { w = value; }
        }

        public virtual int height
        {
            get { return h; }
            set { h = value; }
        }

        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
    }

    public sealed class Texture2D : Texture
    {
        private Color[] pixels;
        private byte[] encoded;

        internal Texture2D() : this(2, 2)
        {
        }

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true)
        {
        }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            w = Math.Max(0, width);
            h = Math.Max(0, height);
            format = textureFormat;
            pixels = new Color[w * h];
        }

        public TextureFormat format { get; private set; }

        // Keeps the bytes; the size is read from a PNG or JPEG header.
        public bool LoadImage(byte[] data)
        {
            return LoadImage(data, false);
        }

        public bool LoadImage(byte[] data, bool markNonReadable)
        {
            // The image is never decoded here, unlike Unity: on success the texture takes the
            // header's size with every pixel transparent black, and on failure it becomes 8x8
            // magenta (1, 0, 1, 1).
            if (data == null || data.Length == 0)
            {
                return false;
            }
            encoded = (byte[])data.Clone();
            if (ImageHeader.TryReadSize(data, out int width, out int height))
            {
                Resize(width, height);
                return true;
            }
            Resize(8, 8);
            for (int i = 0; i < pixels.Length; i++)
            {
                pixels[i] = new Color(1f, 0f, 1f, 1f);
            }
            return false;
        }

        // The loaded PNG bytes unchanged if no pixel was set since; otherwise a PNG made from the pixels.
        public byte[] EncodeToPNG()
        {
            if (encoded != null && ImageHeader.IsPng(encoded))
            {
                return (byte[])encoded.Clone();
            }
            return PngWriter.Encode(w, h, pixels);
        }

        private void Resize(int width, int height)
        {
            w = Math.Max(0, width);
            h = Math.Max(0, height);
            pixels = new Color[w * h];
        }

        public Color GetPixel(int x, int y)
        {
            if (w == 0 || h == 0)
            {
                return Color.clear;
            }
            // Out-of-range coordinates always clamp here; Unity follows the texture's wrap mode,
            // which is Repeat by default, so x = -1 there reads the last column.
            x = Mathf.Clamp(x, 0, w - 1);
            y = Mathf.Clamp(y, 0, h - 1);
            return pixels[y * w + x];
        }

        public void SetPixel(int x, int y, Color color)
        {
            // Out-of-range writes are dropped here, while Unity clamps or repeats them by wrap
            // mode; any write also drops the kept file bytes so EncodeToPNG builds a fresh image.
            if (x >= 0 && y >= 0 && x < w && y < h)
            {
                pixels[y * w + x] = color;
                encoded = null;
            }
        }

        public Color[] GetPixels()
        {
            return (Color[])pixels.Clone();
        }

        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
        {
            if (x < 0 || y < 0 || blockWidth < 0 || blockHeight < 0 || x + blockWidth > w || y + blockHeight > h)
            {
                throw new ArgumentException("Texture rectangle is out of bounds");
            }
            var result = new Color[blockWidth * blockHeight];
            for (int row = 0; row < blockHeight; row++)
            {
                Array.Copy(pixels, (y + row) * w + x, result, row * blockWidth, blockWidth);
            }
            return result;
        }

        public void SetPixels(Color[] colors)
        {
            if (colors == null || colors.Length != pixels.Length)
            {
                throw new ArgumentException("Array size must match the texture size");
            }
            Array.Copy(colors, pixels, colors.Length);
            encoded = null;
        }

        // Nothing is rendered, so the read leaves blank (transparent) pixels.
        public void ReadPixels(Rect source, int destX, int destY)
        {
            encoded = null;
        }

        /// <summary>
        /// Unity uploads the pixels to the GPU here; nothing is uploaded in this stub, and pixel
        /// changes are already visible without it.
        /// </summary>
        public void Apply()
        {
        }
    }

    public class RenderTexture : Texture
    {
        internal RenderTexture() : this(256, 256, 0)
        {
        }

        public RenderTexture(int width, int height, int depth)
        {
            w = width;
            h = height;
            this.depth = depth;
        }

        public int depth { get; set; }

        public static RenderTexture active { get; set; }
    }

    public sealed class Sprite : Object
    {
        internal Sprite()
        {
            texture = new Texture2D(4, 4);
            rect = new Rect(0f, 0f, 4f, 4f);
            pivot = new Vector2(2f, 2f);
        }

        public Texture2D texture { get; private set; }

        public Rect rect { get; private set; }

        public Vector2 pivot { get; private set; }

        public float pixelsPerUnit { get; private set; } = 100f;

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return Create(texture, rect, pivot, 100f);
        }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            return new Sprite
            {
                texture = texture,
                rect = rect,
                pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height),
                pixelsPerUnit = pixelsPerUnit,
                name = texture != null ? texture.name : string.Empty
            };
        }
    }

    public sealed class AudioClip : Object
    {
        private float clipLength;

        internal AudioClip()
        {
        }

        public float length
        {
            get { return clipLength; }
        }

        // Host helper: the length in seconds of the sound this clip stands for.
        public void SetLength(float seconds)
        {
            clipLength = Math.Max(0f, seconds);
        }
    }

    public class Font : Object
    {
        public Font()
        {
        }

        public Font(string name)
        {
            this.name = name;
        }
    }

    public class Material : Object
    {
        public Material()
        {
        }

        public Material(Material source)
        {
            // Only color and name are copied here; Unity's copy constructor copies the shader and
            // all its properties.
            color = source != null ? source.color : Color.white;
            name = source?.name;
        }

        public Color color { get; set; } = Color.white;
    }

    internal static class ImageHeader
    {
        internal static bool IsPng(byte[] d)
        {
            return d.Length >= 24 && d[0] == 0x89 && d[1] == 0x50 && d[2] == 0x4E && d[3] == 0x47;
        }

        internal static bool IsJpeg(byte[] d)
        {
            return d.Length >= 4 && d[0] == 0xFF && d[1] == 0xD8;
        }

        internal static bool TryReadSize(byte[] d, out int width, out int height)
        {
            width = 0;
            height = 0;
            if (IsPng(d))
            {
                width = (d[16] << 24) | (d[17] << 16) | (d[18] << 8) | d[19];
                height = (d[20] << 24) | (d[21] << 16) | (d[22] << 8) | d[23];
                return width > 0 && height > 0;
            }
            if (IsJpeg(d))
            {
                int i = 2;
                while (i + 9 < d.Length)
                {
                    if (d[i] != 0xFF)
                    {
                        i++;
                        continue;
                    }
                    byte marker = d[i + 1];
                    int len = (d[i + 2] << 8) | d[i + 3];
                    if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                    {
                        height = (d[i + 5] << 8) | d[i + 6];
                        width = (d[i + 7] << 8) | d[i + 8];
                        return width > 0 && height > 0;
                    }
                    i += 2 + len;
                }
            }
            return false;
        }
    }

    internal static class PngWriter
    {
        private static readonly uint[] crcTable = MakeCrcTable();

        private static uint[] MakeCrcTable()
        {
            var table = new uint[256];
            for (uint n = 0; n < 256; n++)
            {
                uint c = n;
                for (int k = 0; k < 8; k++)
                {
                    c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
                }
                table[n] = c;
            }
            return table;
        }

        // Writes an RGBA PNG; rows go top to bottom, so Unity's bottom-up pixel rows are flipped.
        internal static byte[] Encode(int width, int height, Color[] pixels)
        {
            width = Math.Max(1, width);
            height = Math.Max(1, height);
            var raw = new byte[height * (width * 4 + 1)];
            int p = 0;
            for (int row = height - 1; row >= 0; row--)
            {
                raw[p++] = 0;
                for (int x = 0; x < width; x++)
                {
                    int i = row * width + x;
                    Color32 c = pixels != null && i < pixels.Length ? (Color32)pixels[i] : new Color32(0, 0, 0, 0);
                    raw[p++] = c.r;
                    raw[p++] = c.g;
                    raw[p++] = c.b;
                    raw[p++] = c.a;
                }
            }
            using var output = new System.IO.MemoryStream();
            output.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }, 0, 8);
            var header = new byte[13];
            WriteBigEndian(header, 0, (uint)width);
            WriteBigEndian(header, 4, (uint)height);
            header[8] = 8;
            header[9] = 6;
            WriteChunk(output, "IHDR", header);
            using (var compressed = new System.IO.MemoryStream())
            {
                using (var z = new System.IO.Compression.ZLibStream(compressed, System.IO.Compression.CompressionLevel.Fastest, true))
                {
                    z.Write(raw, 0, raw.Length);
                }
                WriteChunk(output, "IDAT", compressed.ToArray());
            }
            WriteChunk(output, "IEND", Array.Empty<byte>());
            return output.ToArray();
        }

        private static void WriteBigEndian(byte[] b, int offset, uint v)
        {
            b[offset] = (byte)(v >> 24);
            b[offset + 1] = (byte)(v >> 16);
            b[offset + 2] = (byte)(v >> 8);
            b[offset + 3] = (byte)v;
        }

        private static void WriteChunk(System.IO.Stream s, string type, byte[] data)
        {
            var len = new byte[4];
            WriteBigEndian(len, 0, (uint)data.Length);
            s.Write(len, 0, 4);
            byte[] typeBytes = System.Text.Encoding.ASCII.GetBytes(type);
            s.Write(typeBytes, 0, 4);
            s.Write(data, 0, data.Length);
            uint crc = 0xFFFFFFFFu;
            foreach (byte b in typeBytes)
            {
                crc = crcTable[(crc ^ b) & 0xFF] ^ (crc >> 8);
            }
            foreach (byte b in data)
            {
                crc = crcTable[(crc ^ b) & 0xFF] ^ (crc >> 8);
            }
            crc ^= 0xFFFFFFFFu;
            var crcBytes = new byte[4];
            WriteBigEndian(crcBytes, 0, crc);
            s.Write(crcBytes, 0, 4);
        }
    }
}
