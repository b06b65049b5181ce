using System;
using System.Drawing;

namespace SnagitCommonDotNet.Utilities.Wrappers
{
    /// <summary>
    /// Fonts loaded from files rather than installed.
    /// </summary>
    public interface IPrivateFontCollectionWrapper : IDisposable
    {
        void AddFontFile(string filename);
        FontFamily[] Families { get; }
    }
}
