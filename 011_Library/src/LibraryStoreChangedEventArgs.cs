/*
 * Event data reporting whether the library directory itself changed.
 */
using System;

namespace Library
{
    public class LibraryStoreChangedEventArgs : EventArgs
    {
        public bool DirectoryChanged { get; set; }
    }
}
