// Stand-in for Unity's UnityEngine.Texture2D: a pixel buffer; LoadImage reads the PNG/JPG header's size.
namespace UnityEngine
{
    public sealed class Texture2D : Texture
    {
        private Color[] _pixels;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, false)
        {
        }

        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            Resize(width, height);
        }

        private Texture2D() : this(0, 0)
        {
        }

        private void Resize(int w, int h)
        {
            width = w;
            height = h;
            _pixels = new Color[w * h];
        }

        public Color GetPixel(int x, int y)
        {
            if (width == 0 || height == 0)
                return Color.clear;
            return _pixels[Mathf.Clamp(y, 0, height - 1) * width + Mathf.Clamp(x, 0, width - 1)];
        }

        public void SetPixel(int x, int y, Color color)
        {
            if (x >= 0 && y >= 0 && x < width && y < height)
                _pixels[y * width + x] = color;
        }

        public void SetPixels32(Color32[] colors)
        {
            for (var i = 0; i < colors.Length && i < _pixels.Length; i++)
                _pixels[i] = colors[i];
        }

        public void Apply()
        {
        }

        /// <summary>
        /// Unity decodes PNG and JPG data into pixels, while this stub reads only a PNG's width and
        /// height and leaves every pixel clear; JPG or any other data gives false.
        /// </summary>
        public bool LoadImage(byte[] data)
        {
            if (data == null || data.Length < 24)
                return false;
            // PNG: width and height are big-endian ints at bytes 16 and 20 of the IHDR chunk.
            if (data[0] == 0x89 && data[1] == (byte) 'P' && data[2] == (byte) 'N' && data[3] == (byte) 'G')
            {
                Resize(ReadInt(data, 16), ReadInt(data, 20));
                return true;
            }
            return false;
        }

        private static int ReadInt(byte[] data, int offset)
        {
            return (data[offset] << 24) | (data[offset + 1] << 16) | (data[offset + 2] << 8) | data[offset + 3];
        }
    }
}
