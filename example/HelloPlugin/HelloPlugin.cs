using System;

namespace MitaRa.Example
{
	/// <summary>
	/// A sample plugin: it greets the object it is handed.
	/// </summary>
	public class HelloPlugin : IPlugin
	{
		/// <summary>
		/// Writes a greeting that names the object to the console.
		/// </summary>
		/// <param name="obj">What to greet.</param>
		public void ActivatePlugin(object obj)
		{
			// Concatenation turns a null obj into an empty string, so null prints "Hello, !"
			// rather than throwing.
			Console.WriteLine("Hello, " + obj + "!");
		}

		/// <summary>
		/// Gets the description.
		/// </summary>
		public string Description
		{
			get { return "Greets the object it is handed."; }
		}

		/// <summary>
		/// Gets the name.
		/// </summary>
		public string Name
		{
			// PluginManagerTests compares these returned values literally, so changing one means
			// changing the tests too.
			get { return "Hello"; }
		}

		/// <summary>
		/// Gets the author.
		/// </summary>
		public string Author
		{
			get { return "Valvivo"; }
		}

		/// <summary>
		/// Gets the creation date.
		/// </summary>
		public DateTime CreationDate
		{
			get { return new DateTime(2026, 12, 11); }
		}
	}
}
