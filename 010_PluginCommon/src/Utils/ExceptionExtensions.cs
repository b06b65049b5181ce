using System;
using System.Linq;

namespace PluginCommon.Utils
{
    /// <summary>
    /// Tests an exception together with the exceptions it wraps: InnerException and each of an
    /// AggregateException's InnerExceptions (what .Result and .Wait throw).
    /// </summary>
    public static class ExceptionExtensions
    {
        public static bool IsType<T>(this Exception exception) where T : Exception
        {
            return exception.MeetsCriteria(e => e is T);
        }

        public static bool MeetsCriteria(this Exception exception, Func<Exception, bool> criteria)
        {
            if (exception == null)
            {
                return false;
            }
            if (criteria(exception))
            {
                return true;
            }
            if (exception is AggregateException aggregate)
            {
                return aggregate.InnerExceptions.Any(inner => inner.MeetsCriteria(criteria));
            }
            return exception.InnerException.MeetsCriteria(criteria);
        }
    }
}
