/*
 * Loads plug-in assemblies from a folder and starts each loader type by calling its public static
 * initializer methods with the shared call handler. The loader types are kept so that later
 * requests can be checked against their assemblies and their dispose methods can run at shutdown.
 * IsLoaded and AssemblyFuncs.IsCallAllowed answer from that list, so they accept plug-ins only
 * between LoadPlugins and UnloadPlugins.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using MyPhonePlugins;

namespace _soldeLin
{
    /// <summary>
    /// The plug-in host: every assembly in the program's Plugins folder with a [CRMPluginLoader]
    /// class gets the call handler through its [CRMPluginInitializer] method; its
    /// [CRMPluginDispose] method runs when the program ends.
    /// </summary>
    internal static class PluginLoader
    {
        public static readonly CallHandler callHandler = new CallHandler();

        private static readonly List<Type> _loaders = new List<Type>();

        public static bool IsLoaded(Assembly assembly)
        {
            return _loaders.Any(loader => loader.Assembly == assembly);
        }

        public static void LoadPlugins(string directory)
        {
            if (!Directory.Exists(directory))
                return;
            foreach (var file in Directory.GetFiles(directory, "*.dll"))
            {
                try
                {
                    // Only exported types carrying the attribute themselves count; a failure in a
                    // file is logged and the next file is still tried, while loaders listed before
                    // the failure stay listed.
                    foreach (var loader in Assembly.LoadFrom(file).GetExportedTypes().Where(t => t.IsDefined(typeof(CRMPluginLoaderAttribute), false)))
                    {
                        // Listed before its initializer runs, so requests the plug-in makes during
                        // initialization already pass IsCallAllowed.
                        _loaders.Add(loader);
                        Invoke(loader, typeof(CRMPluginInitializerAttribute), callHandler);
                        Log.Info("Plugin {0} loaded", loader.FullName);
                    }
                }
                catch (Exception ex)
                {
                    Log.Error("Error loading plugin {0}", file);
                    Log.Exception(ex);
                }
            }
        }

        public static void UnloadPlugins()
        {
            foreach (var loader in _loaders)
            {
                try
                {
                    // Each loader's dispose runs even when an earlier one threw; clearing
                    // afterwards makes IsCallAllowed refuse every plug-in.
                    Invoke(loader, typeof(CRMPluginDisposeAttribute));
                }
                catch (Exception ex)
                {
                    Log.Exception(ex);
                }
            }
            _loaders.Clear();
        }

        private static void Invoke(Type loader, Type attribute, params object[] args)
        {
            // Every matching method gets the same arguments; one whose parameters cannot take them
            // makes Invoke throw, which the callers catch and log.
            foreach (var method in loader.GetMethods(BindingFlags.Public | BindingFlags.Static).Where(m => m.IsDefined(attribute, false)))
                method.Invoke(null, args);
        }
    }

    internal static class AssemblyFuncs
    {
        /// <summary>
        /// Plug-in requests are taken only from the plug-ins the program loaded.
        /// </summary>
        public static bool IsCallAllowed(Assembly assembly)
        {
            return PluginLoader.IsLoaded(assembly);
        }
    }
}
