/*
 * Delivers the zip of collected files somewhere and says, in StatusMessage, how that went.
 */
namespace SupportTool.Main
{
    interface ISender
    {
        string StatusMessage { get; }

        void Send(string zipFilePath);
    }
}
