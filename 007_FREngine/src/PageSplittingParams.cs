/*
 * Gives the page-splitting parameter wrappers pointer-based equality: null equals only null, and
 * two wrappers match when they hold the same native address, whichever managed objects they are.
 * Hashing uses that address too, so equal wrappers land in the same hash bucket.
 */
namespace FREngine
{
    public abstract unsafe class PageSplittingParams : global::FREngine.IPageSplittingParams
    {
        internal PageSplittingParams(void* native) : base((native), false)
        {
        }

        public static bool operator ==(global::FREngine.PageSplittingParams obj1, global::FREngine.PageSplittingParams obj2)
        {
            if (object.ReferenceEquals(obj1, null) && object.ReferenceEquals(obj2, null))
                return true;
            if (object.ReferenceEquals(obj1, null) != object.ReferenceEquals(obj2, null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator !=(global::FREngine.PageSplittingParams obj1, global::FREngine.PageSplittingParams obj2)
        {
            return !(obj1 == obj2);
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            var item = obj as global::FREngine.PageSplittingParams;
            // Objects that are not PageSplittingParams cast to null and compare unequal; the rest
            // go through the pointer-comparing operator above.
            return item != null && item == this;
        }

        public override int GetHashCode()
        {
            return (int)__Instance.GetHashCode();
        }
    }
}
