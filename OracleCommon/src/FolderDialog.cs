using System.Windows.Forms.Design;
using System.Windows.Forms;

namespace ZenmeMex.Oracle.Common
{
	/// <summary>
	/// Spawns a standard FolderDialog box.
	/// </summary>
	public class FolderDialog: FolderNameEditor
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public FolderDialog()
		{
		}

		/// <summary>
		/// Displays the folder browse dialog box.
		/// </summary>
		/// <returns>OK if User Selects otherwise Cancel</returns>
		public new System.Windows.Forms.DialogResult ShowDialog()
		{
			// The parameterless overload only supplies a default prompt; all display logic lives
			// in the string overload.
			return ShowDialog("Please select a directory");
		}

		/// <summary>
		/// Displays the folder browse dialog box with the requested 
		/// title.
		/// </summary>
		/// <param name="description">The description goes here.</param>
		/// <returns>OK if the user Selects otherwise Cancel.</returns>
		public new System.Windows.Forms.DialogResult ShowDialog(string description)
		{
			// The description is set on the shared browser before every show, so each call
			// replaces the previous prompt.
			FolderBrowserDialog.Description = description;
			return FolderBrowserDialog.ShowDialog();
		}

		/// <summary>
		/// Gets the path to the selected directory.
		/// </summary>
		public string Path
		{
			get
			{
				return FolderBrowserDialog.DirectoryPath;
			}
		}

		/// <summary>
		/// One browser instance backs both ShowDialog and Path, so Path reports the folder picked
		/// in the most recent dialog.
		/// </summary>
		private FolderNameEditor.FolderBrowser FolderBrowserDialog = new FolderNameEditor.FolderBrowser();		
	}
}
