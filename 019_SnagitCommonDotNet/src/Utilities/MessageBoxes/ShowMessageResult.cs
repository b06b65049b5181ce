/*
 * Result of showing a message: the chosen response, which is Cancel until set, and whether not to
 * show the message again.
 */
namespace SnagitCommonDotNet.Utilities.MessageBoxes {
    public class ShowMessageResult {
        public MessageBoxResponse MessageBoxResponse { get; set; } = MessageBoxResponse.Cancel;
        public bool DontShowAgain { get; set; }
    }
}
