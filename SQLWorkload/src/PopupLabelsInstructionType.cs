/*
 * Kinds an instruction can take; None, being zero, is the default.
 */
namespace ZenmeMex.SQLWorkload {
	public enum PopupLabelsInstructionType {
		None,
		NewLine,
		ScopeNewLine,
		Label,
		Value
	}
}
