using System;
using System.Collections.Generic;

namespace SnagitCommonDotNet.Utilities.MessageBoxes
{
    // Do not pass in empty list of buttons, Snagit will crash when trying to show the message box
    public interface IMessageBoxFactory : IMessageBoxFactoryInterop
    {
        /// <summary>
        /// The handler is raised when the user selects a button; the result reports the outcome.
        /// </summary>
        ShowMessageResult ShowMessageBox(MessageBoxType messageBoxType, EventHandler<CustomMessageBoxEventArgs> buttonSelectedEventHandler, bool showDontShowAgainCheckBox = false);
        
        /// <summary>
        /// Returns a uint identifying the chosen button and reports the state of the
        /// don't-show-again box through the out parameter.
        /// </summary>
        uint ShowMessageBox(
            string message, 
            string title, 
            List<ButtonInfo> buttons,
            bool showDontShowAgainCheckBox, 
            out bool dontShowAgainChecked);
    }
}
