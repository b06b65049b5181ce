/*
 * View models holding the option switches for the email, clipboard and program outputs. All of
 * them share an empty OutputOptionsViewModel base, so they can be handled as one type. Every
 * setter goes through SetProperty, so bound views see each change.
 */
using WPFCommonViewModel.ViewModel;

namespace SnagitCommonDotNet.Outputs
{
    public class OutputOptionsViewModel : ViewModelBase
    {
    }

    public class EmailOptionsViewModel : OutputOptionsViewModel
    {
        /// <summary>
        /// The backing fields default to false, so both email options start off.
        /// </summary>
        private bool _pasteAsHtml;
        private bool _embedImagesInEmail;

        public bool PasteAsHTML
        {
            get { return _pasteAsHtml; }
            set { SetProperty(ref _pasteAsHtml, value); }
        }

        public bool EmbedImagesInEmail
        {
            get { return _embedImagesInEmail; }
            set { SetProperty(ref _embedImagesInEmail, value); }
        }
    }

    public class ClipboardOptionsViewModel : OutputOptionsViewModel
    {
        private bool _preventClipboardTransparency;

        public bool PreventClipboardTransparency
        {
            get { return _preventClipboardTransparency; }
            set { SetProperty(ref _preventClipboardTransparency, value); }
        }
    }

    public class ProgramOutputOptionsViewModel : OutputOptionsViewModel
    {
    }
}
