using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace MitaRa
{
	/// <summary>
	/// PluginManager. 
    /// designed to manage the plugins for the Valvivo IDE.
	/// </summary>
	public class PluginManager
	{


	    /// <summary>
	    /// Searchs for plugins at the directory indicated.
	    /// </summary>
	    /// <returns>The list of plugins found.</returns>
	    /// <param name="directory">Directory.</param>
	    public static List<Plugin> SearchPlugins (string directory)
	    {
	        // Getting the complete list of dll from the directory.
	        string[] dllFileNames = Directory.GetFiles(directory, "*.dll");

	        List<Plugin> plugins = new List<Plugin> ();
	        Type ObjType;
	        object pluginAux;

	        foreach (string dllFile in dllFileNames)
	        {
	            try
	            {
	                // The plugin verification. The file has to have the interface, so it has to be searched.
	                ObjType = SearchType(dllFile);
	                
	                if (ObjType != null)
	                {
	                    // Needs a public parameterless constructor; a MissingMethodException or
	                    // constructor exception is not caught and ends the whole search.
	                    pluginAux = Activator.CreateInstance(ObjType);
	                    // The cast always succeeds because SearchType checked IsAssignableFrom.
	                    plugins.Add(new Plugin(pluginAux as IPlugin));
	                }
	            }
	            catch (Exception e) when (e is BadImageFormatException || e is ReflectionTypeLoadException)
	            {
	                // A native, corrupt or dependency-missing DLL holds no plugin: it is skipped and the search goes on.
	            }
	        }

	        return plugins;
	    }


        /// <summary>
        /// Validates if the DLL has a plugin.
        /// </summary>
        /// <returns><c>true</c>, if the plugin exists, <c>false</c> otherwise.</returns>
        /// <param name="file">DLL with probably a plugin in it.</param>
	    public static bool ValidatePlugin(string file)
	    {
            // If the searchType founds the interface, then we have a plugin.
	        if (SearchType(file) != null)
	        {
	            // SearchType has already loaded the assembly; unlike SearchPlugins, load errors
	            // propagate here rather than yielding false.
	            return true;
	        }

	        return false;
	    }


        /// <summary>
        /// Searchs for the plugin inside of a dll.
        /// </summary>
        /// <returns>The plugin type.</returns>
        /// <param name="file">DLL.</param>
	    static private Type SearchType(string file)
	    {
            // It takes the assembly
	        Assembly dll = Assembly.LoadFrom(file);

            // If the target plugin exists inside of this assembly, then we found what we need.
	        Type[] dllTypes = dll.GetTypes();
	        // GetTypes throws ReflectionTypeLoadException when any type cannot load, so one bad
	        // type hides the whole DLL.
	        foreach (var type in dllTypes)
	        {
                // If the type implements the interface and can be created, it means that the plugin exists and it is the target one.
	            if (typeof(IPlugin).IsAssignableFrom(type) && !type.IsAbstract)
	            {
	                return type;
	            }
	        }
	        return null;
	    }


        /// <summary>
        /// Loads the Plugin from the indicated file.
        /// </summary>
        /// <returns>The Plugin.</returns>
        /// <param name="file">File.</param>
	    public static Plugin LoadPlugin(string file)
	    {
	        try
	        {
                // Validations
	            string extension = Path.GetExtension(file);
	            // Case-insensitive, so .DLL passes; any other extension gives null without loading
	            // anything.
	            if (string.Equals(extension, ".dll", StringComparison.OrdinalIgnoreCase))
	            {
	                Type ObjType = SearchType(file);
	                if (ObjType != null)
	                {
                        // Activates and creates the plugin
	                    var plugin = Activator.CreateInstance(ObjType);
	                    return new Plugin(plugin as IPlugin);
	                }
	            }
	        }
	        catch (Exception)
	        {
	            throw;
	        }
	        // Also reached when the DLL holds no plugin type.
	        return null;
	    }





	}
}
