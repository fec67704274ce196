// Stand-in for the LZ4Sharp library (not the original): the members part 008 calls. The work is
// handed on to K4os.Compression.LZ4; a compressed block carries its own length, so Decompress
// needs no size from the caller.
using K4os.Compression.LZ4;

namespace LZ4Sharp
{
    public class LZ4Compressor
    {
        public byte[] Compress(byte[] source)
        {
            return LZ4Pickler.Pickle(source);
        }
    }

    public class LZ4Decompressor
    {
        public byte[] Decompress(byte[] compressed)
        {
            return LZ4Pickler.Unpickle(compressed);
        }
    }

    public static class LZ4CompressorFactory
    {
        public static LZ4Compressor CreateNew()
        {
            return new LZ4Compressor();
        }
    }

    public static class LZ4DecompressorFactory
    {
        public static LZ4Decompressor CreateNew()
        {
            return new LZ4Decompressor();
        }
    }
}
