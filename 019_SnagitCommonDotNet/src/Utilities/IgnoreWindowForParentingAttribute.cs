/*
 * Marks window classes that the parent-window lookup climbs past instead of using.
 */
using System;

namespace SnagitCommonDotNet.Utilities
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class IgnoreWindowForParentingAttribute : Attribute
    {
    }
}
