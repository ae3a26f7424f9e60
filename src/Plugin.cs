using System;

namespace MitaRa
{/// <summary>
/// The most important class, it manages the internal plugin's information.
/// </summary>
	public class Plugin
	{
	    private IPlugin plugin;
	    private bool isActivated;

	    /// <summary>
	    /// A null plugin is stored as given and fails only when Activate or a getter dereferences
	    /// it.
	    /// </summary>
	    public Plugin (IPlugin _plugin)
		{
			// Constructor
	        plugin = _plugin;
		}


	    public void Activate(object obj)
	    {// The essence of the main method.
	        // The flag is set only after ActivatePlugin returns, so a throwing plugin stays not
	        // activated; repeated calls activate again.
	        plugin.ActivatePlugin(obj);
	        isActivated = true;
	    }


		//  Get methods to know the status and variables from the plugin 
		public bool IsActivated()
		{// determines if the plugin is activated
	        return isActivated;
		}

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <returns>The description.</returns>
		public string GetDescription()
		{
	        return this.plugin.Description;
		}

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <returns>The name.</returns>
		public string GetName()
		{
	        return this.plugin.Name;
		}

        /// <summary>
        /// Gets the creation date.
        /// </summary>
        /// <returns>The creation date.</returns>
		public DateTime GetCreationDate()
		{
	        return this.plugin.CreationDate;
		}

        /// <summary>
        /// Gets the author.
        /// </summary>
        /// <returns>The author.</returns>
		public string GetAuthor()
		{
	        return this.plugin.Author;
		}
	}
}
