using System;

namespace MyPhonePlugins
{
    /// <summary>
    /// Marks the class of a plug-in assembly that the program looks into for the initializer and
    /// dispose methods.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class CRMPluginLoaderAttribute : Attribute
    {
    }

    /// <summary>
    /// Marks the static method the program calls once with its IMyPhoneCallHandler.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public sealed class CRMPluginInitializerAttribute : Attribute
    {
    }

    /// <summary>
    /// Marks the static method the program calls when it unloads the plug-in.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public sealed class CRMPluginDisposeAttribute : Attribute
    {
    }
}
