/*
 * Markers that tell an interop code generator which managed types get a native interface, a
 * controller, wrappers or a data object, and how their strings cross over. Nothing reads them at run time.
 */
using System;

namespace CodeGeneration
{
    public enum GenerateWrappers
    {
        Managed
    }

    public enum StringType
    {
        String,
        Unicode
    }

    [AttributeUsage(AttributeTargets.Interface | AttributeTargets.Class)]
    public sealed class GenerateInteropInterfaceAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Interface | AttributeTargets.Class)]
    public sealed class GenerateInteropControllerAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Interface | AttributeTargets.Class)]
    public sealed class GenerateInteropAttribute : Attribute
    {
        public GenerateInteropAttribute(GenerateWrappers wrappers, StringType stringType)
        {
            Wrappers = wrappers;
            StringType = stringType;
        }

        public GenerateWrappers Wrappers { get; }

        public StringType StringType { get; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
    public sealed class GenerateInteropDataObjectAttribute : Attribute
    {
        public GenerateInteropDataObjectAttribute(StringType stringType)
        {
            StringType = stringType;
        }

        public StringType StringType { get; }
    }
}
