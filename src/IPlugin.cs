using System;
namespace MitaRa
{
    /// <summary>
    /// The definition that needs to be implemented to create a plugin for the plugin system.
    /// </summary>
	public interface IPlugin
    {
		/// <summary>
		/// Called with the object given to Plugin.Activate, once per call; properties are read
		/// live, not cached.
		/// </summary>
		void ActivatePlugin(Object obj);

    	// +---------------------------------+
    	// | This properties needs to be set |
    	// | Inside the implementation       |
    	// +---------------------------------+
        string Description { get;}
        string Name { get; }
        string Author { get; }
        DateTime CreationDate { get; }
    }
}
