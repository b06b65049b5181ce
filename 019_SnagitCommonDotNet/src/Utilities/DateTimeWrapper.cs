/*
 * Implements IDateTime by passing each member straight to the static DateTime members. Code that
 * takes IDateTime from the container can then be given fixed times in tests, while production gets
 * the real clock through this class.
 */
using System;

namespace SnagitCommonDotNet.Utilities
{
   /// <summary>
   /// Wrapper of DateTime class to make testing easier.
   /// </summary>
   public class DateTimeWrapper : IDateTime
   {
      /// <summary>
      /// Gets a TimeStamp that represent now.
      /// </summary>
      public DateTime Now
      {
         // Each read asks the clock again, so two reads in a row can differ; read once into a
         // local variable when several steps need the same instant.
         get { return DateTime.Now; }
      }

      /// <summary>
      /// Gets a TimeStamp that represent today.
      /// </summary>
      public DateTime Today
      {
         // This is local time with the time-of-day set to midnight.
         get { return DateTime.Today; }
      }

      /// <summary>
      /// Gets the min value.
      /// </summary>
      /// <value>
      /// The min value.
      /// </value>
      public DateTime MinValue
      {
         // Returning DateTime.MinValue here matches the value that TryParse leaves in result when
         // parsing fails.
         get { return DateTime.MinValue; }
      }

      /// <summary>
      /// Attempts to convert the specified string representation of a TimeStamp to its <see cref="DateTime"/> equivalent.
      /// </summary>
      /// <param name="s">A string containing a TimeStamp to convert.</param>
      /// <param name="result">When this method returns, contains the <see cref="DateTime"/> equivalent of the TimeStamp
      /// contained in s, if the conversion succeeded, or is of the minimum value. <see cref="MinValue"/>
      /// if the conversion failed. The conversion fails if the s parameter is a <see langword="null" />, an empty string, or does not contain a valid string representation of a TimeStamp. 
      /// This parameter is passed uninitialized.</param>
      /// <returns><c>true</c> if the s parameter was converted successfully; otherwise, <c>false</c>.</returns>
      public bool TryParse(string s, out DateTime result)
      {
         // Parsing follows the current culture's date formats, so the same string can succeed on
         // one machine and fail on another; on failure, result is DateTime.MinValue.
         return DateTime.TryParse(s, out result);
      }
   }
}
