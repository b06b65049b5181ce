using System.Linq;

namespace Classification
{
    /// <summary>
    /// Class of options used while recognizing.
    /// </summary>
    class ProcessingOptions
    {
        /// <summary>
        /// True if the text orientation is set automatically.
        /// </summary>
        public bool CorrectOrientation = false;
        /// <summary>
        /// The string that represents used languages.
        /// </summary>
        public string Languages = "English";
        /// <summary>
        /// True if recognition is used in order to extract text from the image.
        /// </summary>
        public bool NeedRecognition = true;
    }
}
