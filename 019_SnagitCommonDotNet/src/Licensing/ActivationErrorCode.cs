/*
 * Defines the licensing result codes and the activation kinds. Every ActivationErrorCode member
 * has an explicit int value, so reordering the members leaves their numbers unchanged, and
 * [Serializable] marks the enum for serialization.
 */
using System;

namespace SnagitCommonDotNet.Licensing
{
    [Serializable]
    public enum ActivationErrorCode
    {
        LICENSE_INVALID_KEY = -28,
        LICENSE_INVALID_ACCOUNT = -27,
        LICENSE_DISABLED = -26,
        LICENSE_TOKEN_ISSUER_UNREACHABLE = -22,
        LICENSE_TOKEN_EXPIRED = -21,
        LICENSE_LEASE_EXPIRED = -20,
        SUBSCRIPTION_DATA_INVALID_OPERATION = -19,
        SUBSCRIPTION_DATA_OPERATION_FAILED = -18,
        LIBRARY_NOT_FOUND = -17,
        LICENSE_INVALID_ARGUMENT = -16,
        LICENSE_UNKNOWN_ERROR = -15,
        LICENSE_REQUEST_FAILED = -14,
        LICENSE_INVALID_SYSTEM_CLOCK = -13,
        LICENSE_SUBSCRIPTION_EXPIRED = -12,
        LICENSE_TYPE_UNSUPPORTED = -11,
        LICENSE_HOST_UNREACHABLE = -10,
        LICENSE_DEACTIVATION_CERTIFICATE_REQUEST_FAILED = -9,
        LICENSE_ACTIVATION_CERTIFICATE_REQUEST_FAILED = -8,
        LICENSE_HARD_LIMIT_REACHED = -7,
        LICENSE_METADATA_UNSUPPORTED = -6,
        LICENSE_VERSION_TOO_LOW = -5,
        LICENSE_UNLOCK_FAILED = -4,
        LIBRARY_SETUP_FAILED = -3,
        LIBRARY_VALIDATION_FAILED = -2,
        LIBRARY_RETURN_FAILED = -1,
        /// <summary>
        /// LICENSE_NO_ERROR is 0, and the four codes after it are positive (1 to 4). A check such
        /// as result &lt; 0 therefore lets LICENSE_SOFT_LIMIT_REACHED and
        /// LICENSE_NEEDS_LEASE_REFRESH through.
        /// </summary>
        LICENSE_NO_ERROR = 0,
        LICENSE_SOFT_LIMIT_REACHED = 1,
        LICENSE_SOFT_LIMIT_EXCEEDED = 2,
        SUBSCRIPTION_DATA_NO_ERROR = 3,
        LICENSE_NEEDS_LEASE_REFRESH = 4
    }

    /// <summary>
    /// ActivationType has no explicit values, so by declaration order Key is 0, User is 1 and
    /// Passive is 2.
    /// </summary>
    public enum ActivationType
    {
        Key,
        User,
        Passive
    }
}
