/*
 * Compares wrappers by the native pointer in __Instance: == is true for two nulls, false when only
 * one is null, and otherwise compares pointers. Equals defers to ==, and GetHashCode hashes the
 * same pointer, so equal wrappers always share a hash.
 */
namespace FREngine;

// <summary>
// This object contains the mode at which the image preparing was performed.
// </summary>

public abstract class PrepareImageMode : IPrepareImageMode
{
    internal unsafe PrepareImageMode(void* native) : base(native, false) { }

    public static bool operator ==(PrepareImageMode obj1, PrepareImageMode obj2)
    {
        // Casting to object makes these null checks reference comparisons rather than calls back
        // into this operator, which would recurse.
        if (((object) (PrepareImageMode) obj1 == null) && ((object) (PrepareImageMode) obj2 == null))
        {
            return true;
        }
        if (((object) (PrepareImageMode) obj1 == null) != ((object) (PrepareImageMode) obj2 == null))
        {
            return false;
        }
        return (obj1.__Instance == obj2.__Instance);
    }

    public static bool operator !=(PrepareImageMode obj1, PrepareImageMode obj2)
    {
        return !(obj1 == obj2);
    }

    public override bool Equals(object obj)
    {
        if (obj == null) { return false; }
        var CastCheck = obj as PrepareImageMode;
        return (CastCheck != (object) null && CastCheck == this);

    }

    public override int GetHashCode()
    {
        return __Instance.GetHashCode();
    }
}
