/*
 * Settings for a caption effect. They cover which items go into the caption (time and date, user
 * name, computer name, a user comment, application name and version, and operating system
 * version), how time and date are formatted and ordered, and whether the caption is printed at the
 * bottom. The text styling lives in a nested CaptionOptions. Every property raises its change
 * notice through SetProperty. Clone copies the fields and gives the copy its own CaptionOptions
 * clone.
 */
using System;
using System.Xml.Serialization;
using WPFCommonViewModel.Command;
using WPFCommonViewModel.Validation;

namespace SnagitCommonDotNet.EffectVms
{
    [Serializable]
    public class EffectSettingsCaption : EffectSettings
    {
        /// <summary>
        /// Time and date, application name, application version and OS version start switched on;
        /// the other items start off.
        /// </summary>
        private bool _includeTimeDate = true;
        private bool _includeUserName;
        private bool _includeComputerName;
        private bool _includeUserComment;
        /// <summary>
        /// Both formats start as the literal text "Windows Default". The custom formats start
        /// empty.
        /// </summary>
        private string _timeFormat = "Windows Default";
        private string _dateFormat = "Windows Default";
        private string _customTimeFormat = "";
        private string _customDateFormat = "";
        private bool _promptForUserComment;
        /// <summary>
        /// The date comes before the time unless this is changed.
        /// </summary>
        private TimeStampOrder _dateTimeOrder = TimeStampOrder.DateThenTime;
        private bool _printAtBottom;

        /// <summary>
        /// Binary serialization skips this field and does not run field initializers, so an
        /// instance restored that way holds null here.
        /// </summary>
        [NonSerialized]
        private CaptionOptions _imageCaption = new CaptionOptions();

        private bool _includeAppName = true;
        private bool _includeAppVersion = true;
        private bool _includeOsVersion = true;

        public override EffectSettings Clone()
        {
            var clone = (EffectSettingsCaption)MemberwiseClone();
            // The null check covers an ImageCaption that was set to null or never restored.
            // Otherwise the clone gets its own CaptionOptions, so styling edits on one caption do
            // not show in the other.
            clone.ImageCaption = ImageCaption != null ? ImageCaption.Clone() : null;
            return clone;
        }

        public bool IncludeUserName
        {
            get { return _includeUserName; }
            set { SetProperty(ref _includeUserName, value); }
        }
        public bool IncludeComputerName
        {
            get { return _includeComputerName; }
            set { SetProperty(ref _includeComputerName, value); }
        }
        public bool IncludeUserComment
        {
            get { return _includeUserComment; }
            set { SetProperty(ref _includeUserComment, value); }
        }
        public bool PromptForUserComment
        {
            get { return _promptForUserComment; }
            set { SetProperty(ref _promptForUserComment, value); }
        }
        public bool IncludeTimeDate
        {
            get { return _includeTimeDate; }
            set { SetProperty(ref _includeTimeDate, value); }
        }
        public bool PrintAtBottom
        {
            get { return _printAtBottom; }
            set { SetProperty(ref _printAtBottom, value); }
        }
        public string TimeFormat
        {
            get { return _timeFormat; }
            set { SetProperty(ref _timeFormat, value); }
        }
        public string DateFormat
        {
            get { return _dateFormat; }
            set { SetProperty(ref _dateFormat, value); }
        }
        public string CustomTimeFormat
        {
            get { return _customTimeFormat; }
            set { SetProperty(ref _customTimeFormat, value); }
        }
        public string CustomDateFormat
        {
            get { return _customDateFormat; }
            set { SetProperty(ref _customDateFormat, value); }
        }
        public TimeStampOrder DateTimeOrder
        {
            get { return _dateTimeOrder; }
            set { SetProperty(ref _dateTimeOrder, value); }
        }
        public CaptionOptions ImageCaption
        {
            get { return _imageCaption; }
            set { SetProperty(ref _imageCaption, value); }
        }
        public bool IncludeAppName
        {
            get { return _includeAppName; }
            set { SetProperty(ref _includeAppName, value); }
        }
        public bool IncludeAppVersion
        {
            get { return _includeAppVersion; }
            set { SetProperty(ref _includeAppVersion, value); }
        }
        public bool IncludeOsVersion
        {
            get { return _includeOsVersion; }
            set { SetProperty(ref _includeOsVersion, value); }
        }
    }
}
