/*
 * One wanted thumbnail; the constructor sets only FileName, so Folder and MinDimension stay null
 * and TimeOffsetInSeconds stays zero unless assigned.
 */
namespace ObsaDex.CloudServices.Api.Models
{
    public class ThumbnailRequestInfo
    {
        #region Properties
        public string FileName { get; set; }

        public string Folder { get; set; }

        public double TimeOffsetInSeconds { get; set; }

        public int? MinDimension { get; set; }
        #endregion

        #region Constructor
        public ThumbnailRequestInfo(string fileName)
        {
            FileName = fileName;
        }
        #endregion
    }
}
