/*
 * Holds one instruction: a kind from PopupLabelsInstructionType plus an optional untyped payload.
 */
namespace ZenmeMex.SQLWorkload {
	using System;

	public class PopupLabelsInstruction {

		public PopupLabelsInstructionType Type;
		public Object Content;

		/// <summary>
		/// Content stays null with this constructor.
		/// </summary>
		public PopupLabelsInstruction(PopupLabelsInstructionType aType) {
			this.Type = aType;
		}

		public PopupLabelsInstruction(PopupLabelsInstructionType aType, Object aContent) {
			this.Type = aType;
			this.Content = aContent;
		}
	}
}
