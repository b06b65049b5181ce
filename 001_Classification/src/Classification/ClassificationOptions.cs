using FREngine;
using SharedTools;

namespace Classification
{
    /// <summary>
    /// Class of options that user can set to perform classification.
    /// </summary>
    public class ClassificationOptions
    {
        /// <summary>
        /// The path to the folder with document files.
        /// </summary>
        public string ImagesFolder;
        /// <summary>
        /// True if the page orientation should be set automatically.
        /// </summary>
        public bool CorrectOrientation = false;
    }
}
