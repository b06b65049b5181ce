using FREngine;
using SnagitCommonDotNet.OCR;
using SnagitCommonDotNet.Utilities.Wrappers;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace SnagitCommonDotNet.TORLATIX
{
    public class TorlatixFreOcr : IOcrEngine
    {
        const int ERR_FREN_OPERATION_CANCELED = -2147467260;
        const int _freExpectedPasses = 3;

        int _prevProgressPercentage = 0;
        int _freEnginePass = 0;

        BackgroundWorker _backgroundWorker;

        readonly IFileAccessor _fileAccessor;


        public TorlatixFreOcr(IFileAccessor fileAccessor)
        {
            _fileAccessor = fileAccessor;
        }

        void ProgressHandler(FRDocument sender, int percentage, ref bool cancel)
        {
            if (percentage == 0 && _prevProgressPercentage != 0)
            {
                _prevProgressPercentage = 0;
                _freEnginePass++;
            }

            _prevProgressPercentage = percentage;

            int allPercentage = (int)((100 * _freEnginePass + percentage) / _freExpectedPasses);
            _backgroundWorker?.ReportProgress(allPercentage);

            if (_backgroundWorker != null && _backgroundWorker.CancellationPending)
            {
                cancel = true;
            }
        }
    }
}
