/*
 * One external program entry: the executable, the display name, the argument string and which
 * kinds of capture it accepts. The three accept flags are stored and serialized. OutputType is a
 * view derived from them that is not written to XML, and its setter rewrites the flags. Each flag
 * setter also raises a change for OutputType, so bindings to either stay in step.
 */
using System;
using System.Xml.Serialization;
using WPFCommonViewModel.ViewModel;

namespace SnagitCommonDotNet.ProgramOutput
{
    /// <summary>
    /// Class <c>ProgramOutputSettings</c> defines all data members necessary to open
    /// a specified executable and pass specific parameters to it in order to load a document.
    /// </summary>
    [Serializable]
    public class ProgramOutputSettings : ViewModelBase
    {
        private string _executable;
        private string _displayName;
        /// <summary>
        /// The default argument string is the capture-file token wrapped in quotes, and new entries
        /// start as image outputs only.
        /// </summary>
        private string _parameters = "\"<CaptureFilename>\"";
        private bool _isImageOutput = true;
        private bool _isVideoOutput;
        private bool _isAnimatedGIFOutput;

        /// <summary>
        /// Checks if the executable and parameters of this instance match those of another instance.
        /// </summary>
        /// <param name="other">The instance to be compared with.</param>
        /// <returns>Whether or not both instances launch the same executable with the same parameters.</returns>
        public bool IsConsistent(ProgramOutputSettings other)
        {
            if (other == null)
                return false;
            if (Executable != other.Executable)
                return false;
            if (Parameters != other.Parameters)
                return false;
            return true;
        }

        public string Executable
        {
            get { return _executable; }
            set { SetProperty(ref _executable, value); }
        }

        public string DisplayName
        {
            get { return _displayName; }
            set { SetProperty(ref _displayName, value); }
        }
        public string Parameters
        {
            get { return _parameters; }
            set { SetProperty(ref _parameters, value); }
        }

        public bool IsImageOutput
        {
            get { return _isImageOutput; }
            set
            {
                // SetProperty reports whether the value changed, so OutputType is announced again
                // only on a real change.
                if (SetProperty(ref _isImageOutput, value))
                    OnPropertyChanged(nameof(OutputType));
            }
        }

        public bool IsVideoOutput
        {
            get { return _isVideoOutput; }
            set
            {
                if (SetProperty(ref _isVideoOutput, value))
                    OnPropertyChanged(nameof(OutputType));
            }
        }

        public bool IsAnimatedGIFOutput
        {
            get { return _isAnimatedGIFOutput; }
            set
            {
                if (SetProperty(ref _isAnimatedGIFOutput, value))
                    OnPropertyChanged(nameof(OutputType));
            }
        }

        [XmlIgnore]
        public OutputType OutputType
        {
            // The flags are read in priority order, so some combinations collapse. Image plus
            // animated GIF without video reads as Image, and all flags false reads as Video.
            get
            {
                if (IsImageOutput && IsVideoOutput)
                    return OutputType.ImageAndVideo;
                if (IsImageOutput)
                    return OutputType.Image;
                if (IsAnimatedGIFOutput)
                    return OutputType.AnimatedGIF;
                return OutputType.Video;
            }
            set
            {
                // AnimatedGIF also turns video on. Any value other than Image, AnimatedGIF or
                // Video, such as ImageAndVideo, sets all three flags. Each flag assignment raises
                // its own notifications, so one set can raise several OutputType changes.
                switch (value)
                {
                    case OutputType.Image:
                        IsImageOutput = true;
                        IsAnimatedGIFOutput = false;
                        IsVideoOutput = false;
                        break;
                    case OutputType.AnimatedGIF:
                        IsImageOutput = false;
                        IsAnimatedGIFOutput = true;
                        IsVideoOutput = true;
                        break;
                    case OutputType.Video:
                        IsImageOutput = false;
                        IsAnimatedGIFOutput = false;
                        IsVideoOutput = true;
                        break;
                    default:
                        IsImageOutput = true;
                        IsAnimatedGIFOutput = true;
                        IsVideoOutput = true;
                        break;
                }
            }
        }
    }
}
