/*
 * Declares ways to show a message box: a predefined type with an optional don't-show-again
 * checkbox, a contextual type filled with one or several data strings, or a plain OK box. A getter
 * and setter track whether a box is showing.
 */
using System.Collections.Generic;

namespace SnagitCommonDotNet.Utilities.MessageBoxes
{
    public interface IMessageBoxFactoryInterop
    {
        ShowMessageResult ShowMessageBox(MessageBoxType messageBoxType, bool showDontShowAgainCheckBox = false);
        ShowMessageResult ShowContextualMessageBox(ContextualMessageBoxType messageBoxType, string data);
        ShowMessageResult ShowContextualMessageBox(ContextualMessageBoxType messageBoxType, List<string> data);
        void ShowOkMessageBox(string message, string title, CustomMessageBoxIconType iconType);
        bool GetIsMessageBoxShowing();
        void SetIsMessageBoxShowing(bool isMessageBoxShowing);
    }
}
