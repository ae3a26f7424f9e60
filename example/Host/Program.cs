using System;
using System.Collections.Generic;
using System.IO;

namespace MitaRa.Example
{
	/// <summary>
	/// A sample host: it loads the plugins of a folder or a file and activates them.
	/// </summary>
	public class Program
	{
		/// <summary>
		/// Loads, describes and activates the plugins found at the path given.
		/// </summary>
		/// <param name="args">A folder or a DLL file.</param>
		public static void Main(string[] args)
		{
			if (args.Length == 0)
			{
				Console.WriteLine("Usage: Host <plugins folder or plugin file>");
				return;
			}

			List<Plugin> plugins;
			// Only an existing directory is searched; any other path is treated as a single plugin
			// file.
			if (Directory.Exists(args[0]))
			{
				plugins = PluginManager.SearchPlugins(args[0]);
			}
			else
			{
				Plugin plugin = PluginManager.LoadPlugin(args[0]);
				// LoadPlugin gives null for a file with no plugin, so stop before the loop.
				if (plugin == null)
				{
					Console.WriteLine(args[0] + " holds no plugin.");
					return;
				}
				plugins = new List<Plugin> { plugin };
			}

			// A folder without plugins gives an empty list, so nothing is printed.
			foreach (Plugin plugin in plugins)
			{
				Console.WriteLine("Name: " + plugin.GetName());
				Console.WriteLine("Author: " + plugin.GetAuthor());
				Console.WriteLine("Description: " + plugin.GetDescription());
				Console.WriteLine("Created: " + plugin.GetCreationDate().ToString("yyyy-MM-dd"));
				plugin.Activate("world");
				Console.WriteLine("Activated: " + plugin.IsActivated());
			}
		}
	}
}
