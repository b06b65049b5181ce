using FREngine;
using System.Windows;
using SharedTools;
using System.Windows.Controls;

namespace Classification
{
    /// <summary>
    /// Class of training options that user can enter.
    /// </summary>
    public class TrainingOptions
    {
        /// <summary>
        /// The classifier type.
        /// </summary>
        public ClassifierTypeEnum ClassifierType = ClassifierTypeEnum.CT_Combined;
        /// <summary>
        /// The training mode.
        /// </summary>
        public TrainingModeEnum TrainingMode = TrainingModeEnum.TM_Balanced;
        /// <summary>
        /// True if cross-validation should be performed.
        /// </summary>
        public bool AllowCrossValidation = true;
        /// <summary>
        /// The number of folds to be used during cross-validation.
        /// </summary>
        public int FoldsCount = 3;
    }
}
