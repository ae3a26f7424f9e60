using System;
using System.IO;
using Xunit;

namespace MitaRa.Tests
{
	/// <summary>
	/// The jobs of PluginManager and Plugin, each run on DLLs copied into a fresh temporary folder.
	/// </summary>
	public class PluginManagerTests : IDisposable
	{
		/// <summary>
		/// xUnit creates a new instance per test, so each test gets its own folder, which Dispose
		/// deletes recursively.
		/// </summary>
		private readonly string folder = Directory.CreateTempSubdirectory("mitara").FullName;

		private string Copy(string dll)
		{
			string target = Path.Combine(folder, dll);
			File.Copy(Path.Combine(AppContext.BaseDirectory, dll), target);
			return target;
		}

		/// <summary>
		/// Deletes the temporary folder.
		/// </summary>
		public void Dispose()
		{
			Directory.Delete(folder, true);
		}

		[Fact]
		public void SearchPluginsFindsOnlyThePlugins()
		{
			string empty = Directory.CreateDirectory(Path.Combine(folder, "empty")).FullName;
			Copy("HelloPlugin.dll");
			Copy("MitaRa.dll");
			// An empty file named .dll must be skipped, not make the search throw.
			File.WriteAllText(Path.Combine(folder, "corrupt.dll"), "");

			Assert.Equal("Hello", Assert.Single(PluginManager.SearchPlugins(folder)).GetName());
			Assert.Empty(PluginManager.SearchPlugins(empty));
			// A missing folder throws, unlike an empty one, which gives an empty list.
			Assert.Throws<DirectoryNotFoundException>(() => PluginManager.SearchPlugins(Path.Combine(folder, "missing")));
		}

		[Fact]
		public void ValidatePluginTellsWhetherADllHoldsAPlugin()
		{
			Assert.True(PluginManager.ValidatePlugin(Copy("HelloPlugin.dll")));
			Assert.False(PluginManager.ValidatePlugin(Copy("MitaRa.dll")));
			// This DLL holds only IToolPlugin, an interface, and Impostor, whose IPlugin is
			// another namespace's, so neither counts as a plugin.
			Assert.False(PluginManager.ValidatePlugin(Copy("MitaRa.Tests.dll")));
		}

		[Fact]
		public void LoadPluginGivesThePluginOfADllOrNull()
		{
			Plugin plugin = PluginManager.LoadPlugin(Copy("HelloPlugin.dll"));
			string text = Path.Combine(folder, "notes.txt");
			File.WriteAllText(text, "");

			Assert.Equal("Hello", plugin.GetName());
			Assert.Equal("Greets the object it is handed.", plugin.GetDescription());
			Assert.Equal("Valvivo", plugin.GetAuthor());
			Assert.Equal(new DateTime(2026, 12, 11), plugin.GetCreationDate());
			Assert.Null(PluginManager.LoadPlugin(text));
			Assert.Null(PluginManager.LoadPlugin(Copy("MitaRa.dll")));
		}

		[Fact]
		public void ActivateHandsTheObjectToThePlugin()
		{
			Plugin plugin = PluginManager.LoadPlugin(Copy("HelloPlugin.dll"));
			StringWriter output = new StringWriter();
			// Console.Out is captured here and restored in finally, so a throwing Activate can't
			// leave later tests writing into the StringWriter.
			TextWriter console = Console.Out;

			// A freshly loaded plugin is expected to be inactive until Activate.
			Assert.False(plugin.IsActivated());
			Console.SetOut(output);
			try
			{
				plugin.Activate("world");
			}
			finally
			{
				Console.SetOut(console);
			}
			Assert.True(plugin.IsActivated());
			Assert.Equal("Hello, world!" + Environment.NewLine, output.ToString());
		}
	}

	/// <summary>
	/// A kind of plugin, not a plugin: an interface can't be created.
	/// </summary>
	public interface IToolPlugin : IPlugin
	{
	}
}

namespace MitaRa.Tests.Elsewhere
{
	/// <summary>
	/// An interface that only shares the plugin interface's name.
	/// </summary>
	public interface IPlugin
	{
	}

	/// <summary>
	/// A class of that other interface, so no plugin.
	/// </summary>
	public class Impostor : IPlugin
	{
	}
}
