using System;
using System.IO;
using System.IO.Compression;

namespace norviNia.EProcess.Common
{
    /// <summary>
    /// 在流程编辑器与流程服务端之间传送的流程（序列化的流程图），可压缩传送；Oid 为它所属的业务定义（流程版本）
    /// </summary>
    [Serializable]
    public class CSObject
    {
        private readonly byte[] _buffer;
        private readonly bool _compressed;

        public CSObject(byte[] buffer, bool compress)
        {
            _compressed = compress;
            // Compression happens once, here. IsCompressed records it so OriginalBuffer knows
            // whether to reverse it.
            _buffer = compress ? Compress(buffer) : buffer;
        }

        /// <summary>流程所属的业务定义（ENG_BUSINESSDEFINITION.OID）</summary>
        public long Oid = long.MinValue;

        /// <summary>传送的数据（压缩时为压缩后的数据）</summary>
        public byte[] Buffer
        {
            get { return _buffer; }
        }

        public bool IsCompressed
        {
            get { return _compressed; }
        }

        /// <summary>原始（解压后的）数据</summary>
        public byte[] OriginalBuffer
        {
            get
            {
                // Uncompressed or null data is returned as stored. Compressed data is decompressed
                // again on every read into a new array.
                if (!_compressed || _buffer == null) return _buffer;
                using (MemoryStream input = new MemoryStream(_buffer))
                using (GZipStream zip = new GZipStream(input, CompressionMode.Decompress))
                using (MemoryStream output = new MemoryStream())
                {
                    zip.CopyTo(output);
                    return output.ToArray();
                }
            }
        }

        private static byte[] Compress(byte[] buffer)
        {
            if (buffer == null) return null;
            using (MemoryStream output = new MemoryStream())
            {
                // The GZip stream must be disposed before ToArray so its last block and trailer
                // reach output. Reading earlier gives truncated data.
                using (GZipStream zip = new GZipStream(output, CompressionMode.Compress))
                {
                    zip.Write(buffer, 0, buffer.Length);
                }
                return output.ToArray();
            }
        }
    }
}
