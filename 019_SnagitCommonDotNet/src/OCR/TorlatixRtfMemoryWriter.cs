/*
 * Collects the bytes the OCR engine writes during an export into memory and hands them back as an
 * ASCII string. The engine calls Open, then Write any number of times, then Close. Close copies
 * the stream into a byte array, and GetRtf reads that copy, so it returns an empty string until
 * Close has run.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using FREngine;

namespace SnagitCommonDotNet.OCR {
    internal class TorlatixRtfMemoryWriter : IFileWriter
    {
        private byte[] _bytes;
        private MemoryStream _ms;

        public string GetRtf()
        {
            if (_bytes != null)
            {
                return System.Text.Encoding.ASCII.GetString(_bytes);
            }

            return String.Empty;
        }

        public override void Open(string fileName, ref int bufferSize)
        {
            _bytes = null;
            _ms = new MemoryStream();
        }

        public override void Write(byte[] data)
        {
            if (data != null && data.Length > 0 && _ms != null)
            {
                _ms.Write(data, 0, data.Length);
            }
        }

        public override void Close()
        {
            if (_ms == null)
            {
                return;
            }

            _bytes = _ms.ToArray();
            _ms.Dispose();
        }
    }
}
