/*
 * Builds a box, adds its buttons and shows it modally. Show and the explicit-button overload both
 * set the showing flag for the length of the dialog and clear it in finally, even when the dialog
 * throws. UserMessagePermitter reads that flag to hold back unrequested messages while a box is
 * up. Texts come from the resource manager, and a key it lacks is shown as the key itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SnagitCommonDotNetRes;

namespace SnagitCommonDotNet.Utilities.MessageBoxes
{
    /// <summary>
    /// Shows the fixed and contextual message boxes in a <see cref="CustomMessageBox"/>. The texts
    /// come from the resource keys on each enum member; confirmations get Yes and No, the rest OK.
    /// Button 1 answers Yes (or OK), button 2 No; closing the box answers Cancel.
    /// </summary>
    public sealed class MessageBoxFactory : IMessageBoxFactory
    {
        /// <summary>
        /// The OK button also uses id 1, so a box with one OK button answers Yes in its result.
        /// </summary>
        private const uint YesButtonId = 1;
        private const uint NoButtonId = 2;

        /// <summary>
        /// Only these six types get Yes and No; every other MessageBoxType gets a single OK.
        /// </summary>
        private static readonly HashSet<MessageBoxType> YesNoTypes = new HashSet<MessageBoxType>
        {
            MessageBoxType.UpdaterUnableToInstall,
            MessageBoxType.LicenseDisabled,
            MessageBoxType.TrialSetupCancelled,
            MessageBoxType.LicenseOfflineActivationCancelConfirmation,
            MessageBoxType.LicenseDeactivationConfirmation,
            MessageBoxType.ConfirmationMustDiscardOrSave
        };

        /// <summary>
        /// Read through GetIsMessageBoxShowing and also writable from outside through
        /// SetIsMessageBoxShowing.
        /// </summary>
        private bool _isMessageBoxShowing;

        public ShowMessageResult ShowMessageBox(MessageBoxType messageBoxType, bool showDontShowAgainCheckBox = false)
        {
            return ShowMessageBox(messageBoxType, null, showDontShowAgainCheckBox);
        }

        public ShowMessageResult ShowMessageBox(MessageBoxType messageBoxType, EventHandler<CustomMessageBoxEventArgs> buttonSelectedEventHandler, bool showDontShowAgainCheckBox = false)
        {
            GetTexts(GetDescription(messageBoxType), out string title, out string message);
            var box = new CustomMessageBox(message, title) { EnableDontShowAgainCheck = showDontShowAgainCheckBox };
            if (YesNoTypes.Contains(messageBoxType))
            {
                // Going by the ButtonInfo overload, the third argument is IsCancel and the fourth
                // IsDefault: Yes is the default, No the cancel button, and a lone OK is both.
                box.AddButton(GetString("Yes"), YesButtonId, false, true);
                box.AddButton(GetString("No"), NoButtonId, true, false);
            }
            else
            {
                box.AddButton(GetString("Ok"), YesButtonId, true, true);
            }
            if (buttonSelectedEventHandler != null)
            {
                // Attached before the box is shown, so the handler runs when a button is picked
                // during ShowDialog.
                box.ButtonSelected += (sender, args) => buttonSelectedEventHandler(sender, args);
            }
            return Show(box);
        }

        public ShowMessageResult ShowContextualMessageBox(ContextualMessageBoxType messageBoxType, string data)
        {
            // For example, the text "Failed: {0}" with data "disk full" gives "Failed: disk full",
            // while "Failed." gives "Failed." and "disk full" on the next line, and a missing text
            // gives the data alone.
            GetTexts(GetDescription(messageBoxType), out string title, out string message);
            // A message without a placeholder shows the data on its own line.
            message = string.IsNullOrEmpty(message) ? data
                : message.Contains("{0}") ? string.Format(message, data) : message + Environment.NewLine + data;
            var box = new CustomMessageBox(message, title);
            box.AddButton(GetString("Ok"), YesButtonId, true, true);
            return Show(box);
        }

        public ShowMessageResult ShowContextualMessageBox(ContextualMessageBoxType messageBoxType, List<string> data)
        {
            // A null list counts as empty; the entries are joined one per line, so each of an
            // import's errors gets its own line.
            return ShowContextualMessageBox(messageBoxType, string.Join(Environment.NewLine, data ?? new List<string>()));
        }

        public void ShowOkMessageBox(string message, string title, CustomMessageBoxIconType iconType)
        {
            var box = new CustomMessageBox(message, title, null, iconType);
            box.AddButton(GetString("Ok"), YesButtonId, true, true);
            // The response is discarded, since the only choice is OK.
            Show(box);
        }

        /// <summary>
        /// Returns the raw id of the pressed button rather than a MessageBoxResponse, so callers
        /// compare it against the ids in their own ButtonInfo list.
        /// </summary>
        public uint ShowMessageBox(string message, string title, List<ButtonInfo> buttons, bool showDontShowAgainCheckBox, out bool dontShowAgainChecked)
        {
            var box = new CustomMessageBox(message, title) { EnableDontShowAgainCheck = showDontShowAgainCheckBox };
            foreach (var button in buttons)
            {
                box.AddButton(button.Text, button.Id, button.IsCancel, button.IsDefault);
            }
            _isMessageBoxShowing = true;
            try
            {
                uint result = box.ShowDialog();
                // Read after the dialog has closed, so it holds the check box's final state.
                dontShowAgainChecked = box.DontShowAgainChecked;
                return result;
            }
            finally
            {
                _isMessageBoxShowing = false;
            }
        }

        public bool GetIsMessageBoxShowing()
        {
            return _isMessageBoxShowing;
        }

        public void SetIsMessageBoxShowing(bool isMessageBoxShowing)
        {
            _isMessageBoxShowing = isMessageBoxShowing;
        }

        private ShowMessageResult Show(CustomMessageBox box)
        {
            _isMessageBoxShowing = true;
            try
            {
                uint id = box.ShowDialog();
                // Id 1 maps to Yes, id 2 to No, and any other id to Cancel.
                return new ShowMessageResult
                {
                    MessageBoxResponse = id == YesButtonId ? MessageBoxResponse.Yes : id == NoButtonId ? MessageBoxResponse.No : MessageBoxResponse.Cancel,
                    DontShowAgain = box.DontShowAgainChecked
                };
            }
            finally
            {
                _isMessageBoxShowing = false;
            }
        }

        private static MessageBoxDescriptionAttribute GetDescription(Enum value)
        {
            // Finds the enum member's field by name; a value that is not a defined member has no
            // field, so the description is null and both texts come out empty.
            return value.GetType().GetField(value.ToString())?
                .GetCustomAttributes(typeof(MessageBoxDescriptionAttribute), false)
                .OfType<MessageBoxDescriptionAttribute>().FirstOrDefault();
        }

        /// <summary>
        /// One key is the message; two keys are the title, then the message.
        /// </summary>
        private static void GetTexts(MessageBoxDescriptionAttribute description, out string title, out string message)
        {
            string[] keys = description?.ResourceKeys ?? new string[0];
            // With keys {"T","M"} the title comes from T and the message from M; with {"M"} the
            // title is empty; with three keys the first is the title, the last the message, and
            // the middle one is unused.
            title = keys.Length > 1 ? GetString(keys[0]) : string.Empty;
            message = keys.Length > 0 ? GetString(keys[keys.Length - 1]) : string.Empty;
        }

        private static string GetString(string key)
        {
            // A key missing from the resources shows the key itself rather than an empty box.
            return Resources.ResourceManager.GetString(key) ?? key;
        }
    }
}
