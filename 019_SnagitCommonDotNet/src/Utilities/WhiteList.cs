/*
 * Holds the fixed set of shortcut keys and the modifier keys that are accepted. Each key maps to
 * resource display text where one is given, and null entries carry no text.
 */
using System.Collections.Generic;
using System.Windows.Input;

namespace SnagitCommonDotNet.Utilities
{
    internal static class Whitelist
    {
        /// <summary>
        /// Snapshot is Print Screen, and Prior and Next are Page Up and Page Down. D0 to D9 are the
        /// top-row digits; of the keypad, only Divide, Multiply, Add and Subtract appear. Adding an
        /// alias that shares a value with an entry, such as Key.PageUp, makes the initializer throw
        /// when the class first loads.
        /// </summary>
        public static readonly Dictionary<Key, string> Shortcuts = new Dictionary<Key, string>
        {
            {Key.Snapshot, SnagitCommonDotNetRes.Resources.PrintScreenHotKeyText}, {Key.A, null}, {Key.B, null}, {Key.C, null}, {Key.D, null},
            {Key.E, null}, {Key.F, null}, {Key.G, null}, {Key.H, null}, {Key.I, null}, {Key.J, null}, {Key.K, null},
            {Key.L, null}, {Key.M, null}, {Key.N, null}, {Key.O, null}, {Key.P, null}, {Key.Q, null}, {Key.R, null},
            {Key.S, null}, {Key.T, null}, {Key.U, null}, {Key.V, null}, {Key.W, null}, {Key.X, null}, {Key.Y, null},
            {Key.Z, null}, {Key.D0, null}, {Key.D1, null}, {Key.D2, null}, {Key.D3, null}, {Key.D4, null}, {Key.D5, null},
            {Key.D6, null}, {Key.D7, null}, {Key.D8, null}, {Key.D9, null}, {Key.F1, null}, {Key.F2, null}, {Key.F3, null},
            {Key.F4, null}, {Key.F5, null}, {Key.F6, null}, {Key.F7, null}, {Key.F8, null}, {Key.F9, null},
            {Key.F10, null}, {Key.F11, null}, {Key.F12, null}, {Key.F13, null}, {Key.F14, null}, {Key.F15, null},
            {Key.F16, null}, {Key.F17, null}, {Key.F18, null}, {Key.F19, null}, {Key.F20, null}, {Key.F21, null},
            {Key.F22, null}, {Key.F23, null}, {Key.F24, null}, {Key.Insert, SnagitCommonDotNetRes.Resources.InsertHotKeyText},
            {Key.Delete, SnagitCommonDotNetRes.Resources.DeleteHotKeyText}, {Key.Home, SnagitCommonDotNetRes.Resources.HomeHotKeyText}, {Key.End, SnagitCommonDotNetRes.Resources.EndHotKeyText},
            {Key.Prior, SnagitCommonDotNetRes.Resources.PageUpHotKeyText}, {Key.Next, SnagitCommonDotNetRes.Resources.PageDownHotKeyText},
            {Key.Divide, SnagitCommonDotNetRes.Resources.DivideHotKeyText}, {Key.Multiply, null}, {Key.Add, null}, {Key.Subtract, null},
            {Key.OemMinus, SnagitCommonDotNetRes.Resources.MinusHotKeyText}, {Key.OemPlus, SnagitCommonDotNetRes.Resources.PlusHotKeyText}
        };

        /// <summary>
        /// Only Control, Alt and Shift; ModifierKeys.Windows is not included.
        /// </summary>
        public static readonly ModifierKeys[] Modifiers = { ModifierKeys.Control, ModifierKeys.Alt, ModifierKeys.Shift };
    }
}
