using System.Runtime.InteropServices;

namespace FREngine
{
  /// <summary>
  /// A Variant is a generic object structure that clients typically find easier to use. 
  /// The Variant data type contains fields of various lengths and a field that indicates the type of data stored in the Variant
  /// </summary>
  /// <remarks>Variants have been included as an aid for environments that do not support this data type. 
  /// Automation uses the VARIANT structure to pass arguments and return values when the types of the parameters or results are not known by the caller at compile-time.</remarks>
  [StructLayout(LayoutKind.Sequential)]
  public struct Variant
  {
    /// <summary>
    /// Indicates the type of data stored in the Variant
    /// </summary>
    public System.UInt16 vt;

    /// <summary>
    /// Reserved for future use
    /// </summary>
    public System.UInt16 wReserved1;

    /// <summary>
    /// Reserved for future use
    /// </summary>
    public System.UInt16 wReserved2;

    /// <summary>
    /// Reserved for future use
    /// </summary>
    public System.UInt16 wReserved3;

    /// <summary>
    /// Contain a value. Is used, see 'vt' parameter
    /// </summary>
    public System.IntPtr data01;

    /// <summary>
    /// Contain a value. Is used, see 'vt' parameter
    /// </summary>
    public System.IntPtr data02;
  }
}
