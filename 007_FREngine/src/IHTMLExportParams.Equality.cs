/*
 * Makes wrapper equality depend on the native address each wrapper holds, and derives the hash
 * code from that same address, so equal wrappers hash alike.
 */
namespace FREngine
{
    using System.Runtime.CompilerServices;
    using System.Security;

    public unsafe partial class IHTMLExportParams
    {
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            var __test = obj as FREngine.IHTMLExportParams;
            return __test != null && __test == this;
        }

        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }

        /// <summary>
        /// Two nulls are equal and one null is not. Otherwise, two distinct wrapper objects built
        /// over the same native address compare equal.
        /// </summary>
        public static bool operator ==(FREngine.IHTMLExportParams obj1, FREngine.IHTMLExportParams obj2)
        {
            if (((object)obj1 == null) && ((object)obj2 == null))
                return true;
            else if ((((object)obj1 == null) != ((object)obj2 == null)))
                return false;

            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator !=(FREngine.IHTMLExportParams obj1, FREngine.IHTMLExportParams obj2)
        {
            return !(obj1 == obj2);
        }
    }
}
