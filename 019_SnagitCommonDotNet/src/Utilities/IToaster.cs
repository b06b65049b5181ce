/*
 * Declares one call that shows a notification carrying a view action and a thumbnail handle.
 */
using System;
namespace SnagitCommonDotNet.Utilities
{
    public interface IToaster
    {
        void ShowToaster(string title, string body, string clipboardStr, Action viewOutputAction, IntPtr thumbnailHandle);
    }
}
