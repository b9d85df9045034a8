// Stand-in for Unity's Texture2D: a blank image of a given size (no pixels are kept; nothing is drawn here).
namespace UnityEngine
{
    public enum TextureFormat { RGB24 }

    public class Texture2D : Object
    {
        public int width { get; private set; }
        public int height { get; private set; }

        public Texture2D(int width, int height, TextureFormat format, bool mipChain) { this.width = width; this.height = height; }

        // The screen is blank, so reading it leaves the image blank.
        public void ReadPixels(Rect source, int destX, int destY) { }

        public void Apply() { }

        // A real baseline JPEG of a plain mid-grey image of this size: one greyscale channel, every
        // 8x8 block has only a zero DC difference and end-of-block, each written with a one-bit code
        // (one-symbol Huffman tables), so the scan is two zero bits a block.
        public byte[] EncodeToJPG()
        {
            var j = new System.Collections.Generic.List<byte> { 0xFF, 0xD8, 0xFF, 0xDB, 0, 67, 0 };
            for (int i = 0; i < 64; i++) j.Add(1);
            j.AddRange(new byte[] { 0xFF, 0xC0, 0, 11, 8, (byte)(height >> 8), (byte)height, (byte)(width >> 8), (byte)width, 1, 1, 0x11, 0 });
            foreach (byte clase in new byte[] { 0x00, 0x10 })
            {
                j.AddRange(new byte[] { 0xFF, 0xC4, 0, 20, clase, 1 });
                j.AddRange(new byte[16]);
            }
            j.AddRange(new byte[] { 0xFF, 0xDA, 0, 8, 1, 1, 0, 0, 63, 0 });
            long bits = 2L * ((width + 7) / 8) * ((height + 7) / 8);
            j.AddRange(new byte[bits / 8]);
            if (bits % 8 != 0) j.Add((byte)(0xFF >> (int)(bits % 8)));
            j.AddRange(new byte[] { 0xFF, 0xD9 });
            return j.ToArray();
        }
    }
}
