using System;
using System.Web.UI;
using System.Resources;
using System.Web.UI.Design;

namespace Infragistics.Web.UI.Framework.AppStyling
{
	/// <summary>
	/// Provides information about the project( name, project path and config path)
	/// </summary>
    class ProjectItem
	{
		#region ProjectItem Methods
		internal ProjectItem(string projectName, string projectPath, string configPath)
		{
			this.projectName = projectName;
			this.projectPath = projectPath;
			this.configPath = configPath;
		}

	    private bool active =false;
		/// <summary>
		/// The constructor always overwrites these defaults, so with null arguments the values
		/// start as null.
		/// </summary>
		private string projectName = "";
		private string projectPath = "";
        private string configPath = "";

        /// <summary>
        /// Gets or sets the name of the project.
        /// </summary>
        internal string ProjectName
        {
		    get { return projectName; }
            set { projectName = value; }
		}

        /// <summary>
        /// Gets or sets the name of the project path.
        /// </summary>
        internal string ProjectPath
        { 
		    get { return projectPath; }
            set { projectPath = value; }
        }

        /// <summary>
        /// Gets or sets the name of the config path.
        /// </summary>
        internal string ConfigPath
        { 
		    get { return configPath; }
            set { configPath = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="ProjectItem"/> is active.
        /// </summary>
        /// <value><c>true</c> if active; otherwise, <c>false</c>.</value>
        internal bool Active
        {
            get { return active; }
            set { active = value; }
        }

	    #endregion

        /// <summary>
        /// Returns the name of the project.
        /// </summary>
        /// <returns>String with project name</returns>
        public override string ToString()
        {
            return ProjectName;
        }
	}
}
