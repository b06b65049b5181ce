/*
 * Sender that copies the zip of collected files to the user's Desktop.
 */
using System;
using System.IO;

namespace SupportTool.Main
{
    class SendToDesktop : ISender
    {
        public string StatusMessage { get; private set; }

        public void Send(string zipFilePath)
        {
            var desktop = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            Directory.CreateDirectory(desktop);
            File.Copy(zipFilePath, Path.Combine(desktop, Path.GetFileName(zipFilePath)), true);
            StatusMessage = Resources.SavedMessage;
        }
    }
}
