/*
 * Describes a new upload by file name, optionally as a supporting file of a parent with a type
 * such as those in SupportingFileType.
 */
using ObsaDex.CloudServices.Api.MultiplexingHint;

namespace ObsaDex.CloudServices.Api.Apis.Upload
{
    public class NewUploadDetails
    {
        public NewUploadDetails(string fileName)
        {
            FileName = fileName;
        }

        /// <summary>
        /// Parent and type are fixed at construction, while the hint and the shared storage id stay
        /// settable afterwards.
        /// </summary>
        public NewUploadDetails(string fileName, string parentId, string supportingFileType)
            : this(fileName)
        {
            ParentId = parentId;
            SupportingFileType = supportingFileType;
        }

        public string FileName { get; private set; }
        public IMultiplexingHint MultiplexingHint { get; set; }
        public string SharedStorageId { get; set; }
        public string ParentId { get; private set; }
        public string SupportingFileType { get; private set; }
    }
}
