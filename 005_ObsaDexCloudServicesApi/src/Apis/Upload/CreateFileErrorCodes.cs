/*
 * Named string constants for create-file error codes: unauthorized, unknown shared storage id and
 * exceeded storage limit.
 */
namespace ObsaDex.CloudServices.Api.Apis.Upload
{
    public static class CreateFileErrorCodes
    {
        public static readonly string CreateFileUnauthorized = "unauthorized";
        public static readonly string SharedStorageIdNotFound = "shared_storage_id_not_found";
        public static readonly string StorageLimitExceeded = "storage_limit_exceeded";
    }
}
