using System.Windows.Forms;

namespace ZenmeMex.Common
{
	/// <summary>
	/// Holds the main form so dialogs can be owned by it; it must be set before Add has any effect.
	/// </summary>
	public static class MainChildForm
	{

		static Form FForm;
		public static Form Form
		{
			get { return MainChildForm.FForm; }
			set { MainChildForm.FForm = value; }
		}

		/// <summary>
		/// Add this to indicate that the form has a relationship with the Main form
		/// This is required when showing an dialog from a background thread, so that 
		/// the modal form can work like a modal dialog for main form.
		/// If the owner and ownee don't have a relationship and are not visiable, the there is no way to know the 
		/// main form is disabled.
		/// 
		/// Call this before showing the form: Form.AddOwnedForm(aOwnedForm)
		/// AddOwnedForm: There is no corresponding RemoveOwnedForm method; when the owned form is destroyed by the garbage collector, the AddOwnedForm method removes it from the owner's and owners list. 
		/// </summary>
		/// <param name="aOwnedForm"></param>
		public static void Add(Form aOwnedForm)
		{
			// A null owner or form is ignored silently, so the dialog then shows with no owner
			// link.
			if (FForm != null && aOwnedForm != null)
			{
				FForm.AddOwnedForm(aOwnedForm);
			}
		}

	}
}
