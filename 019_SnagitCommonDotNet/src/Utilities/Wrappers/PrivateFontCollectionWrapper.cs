/*
 * Wraps a GDI+ PrivateFontCollection behind IPrivateFontCollectionWrapper: font files are added by
 * path, and Families reads the collection as it is at call time.
 */
using System.Drawing;
using System.Drawing.Text;

namespace SnagitCommonDotNet.Utilities.Wrappers
{
    public class PrivateFontCollectionWrapper : IPrivateFontCollectionWrapper
    {
        PrivateFontCollection _privateFontCollection = new PrivateFontCollection();
        private bool disposedValue;

        public void AddFontFile(string filename)
        {
            _privateFontCollection.AddFontFile(filename);
        }

        public FontFamily[] Families => _privateFontCollection.Families;

        /// <summary>
        /// The disposedValue flag makes repeated Dispose calls harmless; the collection is disposed
        /// only on the first call.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    _privateFontCollection.Dispose();
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }
    }
}
