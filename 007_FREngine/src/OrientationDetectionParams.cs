/*
 * Gives the orientation-detection parameter wrappers pointer-based equality: two wrappers are
 * equal when both are null or both refer to the same native object, even if they are different
 * managed instances. Equals and GetHashCode use the same pointer, so these wrappers behave
 * consistently as dictionary keys and set members.
 */
namespace FREngine
{
    public abstract unsafe class OrientationDetectionParams : global::FREngine.IOrientationDetectionParams
    {
        internal OrientationDetectionParams(void* native) : base((native), false)
        {
        }

        public static bool operator ==(global::FREngine.OrientationDetectionParams obj1, global::FREngine.OrientationDetectionParams obj2)
        {
            if (object.ReferenceEquals(obj1, null) && object.ReferenceEquals(obj2, null))
                return true;
            if (object.ReferenceEquals(obj1, null) != object.ReferenceEquals(obj2, null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator !=(global::FREngine.OrientationDetectionParams obj1, global::FREngine.OrientationDetectionParams obj2)
        {
            return !(obj1 == obj2);
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            var item = obj as global::FREngine.OrientationDetectionParams;
            // The cast yields null for anything that is not an OrientationDetectionParams,
            // including other IOrientationDetectionParams types, so those are never equal;
            // otherwise item == this runs the pointer comparison above, not reference identity.
            return item != null && item == this;
        }

        public override int GetHashCode()
        {
            return (int)__Instance.GetHashCode();
        }
    }
}
