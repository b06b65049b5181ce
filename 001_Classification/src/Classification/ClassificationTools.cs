using System;
using FREngine;
using System.IO;
using SharedTools;

namespace Classification
{
    /// <summary>
    /// Class with helper methods
    /// </summary>
    class ClassificationTools
    {
        /// <summary>
        /// Gets string representation of classifier type
        /// </summary>
        public static string GetClassifierTypeAsString(ClassifierTypeEnum classifierType)
        {
            switch (classifierType)
            {
                case ClassifierTypeEnum.CT_Image:
                    return "Image";
                case ClassifierTypeEnum.CT_Text:
                    return "Text";
                case ClassifierTypeEnum.CT_Combined:
                    return "Image; Text";
                default:
                    return "Invalid enum value";
            }
        }

        /// <summary>
        /// Gets string representation of training mode
        /// </summary>
        public static string GetTrainingModeAsString(TrainingModeEnum trainingMode)
        {
            switch (trainingMode)
            {
                case TrainingModeEnum.TM_Balanced:
                    return "Balanced";
                case TrainingModeEnum.TM_Precision:
                    return "Precision";
                case TrainingModeEnum.TM_Recall:
                    return "Recall";
                default:
                    return "Invalid enum value";
            }
        }

        /// <summary>
        /// Gets training/test proportion value as string
        /// </summary>
        public static string GetTraingTestProportion(int foldsCount)
        {
            if (foldsCount == 0)
            {
                return "Undefined";
            }
            int test = 100 / foldsCount;
            return String.Format("{0}% / {1}%", 100 - test, test);
        }

        private static string imagesFolder = "";
        /// <summary>
        /// Gets images folder
        /// </summary>
        public static string ImagesFolder
        {
            get
            {
                if (imagesFolder.Length == 0)
                {
                    imagesFolder = Path.Combine(FreConfig.GetSamplesFolder(), "SampleImages\\Classification");
                }
                return imagesFolder;
            }
        }

        /// <summary>
        /// Gets folder with images for training
        /// </summary>
        public static string ForTrainingFolder
        {
            get { return Path.Combine(ImagesFolder, "Text Classifier\\Train"); }
        }

        /// <summary>
        /// Gets folder with images for classifier running
        /// </summary>
        public static string ForClassificationFolder
        {
            get { return Path.Combine(ImagesFolder, "Text Classifier\\Production"); }
        }

        /// <summary>
        /// Gets folder with classifier models
        /// </summary>
        public static string ModelFolder
        {
            get { return Path.Combine(ImagesFolder, "Classifier Models"); }
        }
    }
}
