/*
 * Exposes DateTime's static Now, Today, MinValue and TryParse as instance members of an interface.
 */
using System;

namespace SnagitCommonDotNet.Utilities
{
    public interface IDateTime
    {
        DateTime Now { get; }
        DateTime Today { get; }
        DateTime MinValue { get; }
        bool TryParse(string s, out DateTime result);
    }
}
