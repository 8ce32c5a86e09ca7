/*
 * Event data that carries a text and a size. NewSize and Handled stay writable after construction.
 * Text is set only by the two-argument constructor and stays null when the parameterless one is
 * used.
 */
using System;

namespace ZenmeMex.Common
{
    public class AutoResizeEventArgs : EventArgs
    {
        private string FText;
        private System.Drawing.Size FNewSize;
        private bool FHandled;
        
        public bool Handled
        {
            get => FHandled;
            set => FHandled = value;
        }

        public System.Drawing.Size NewSize
        {
            get => FNewSize;
            set => FNewSize = value;
        }

        public string Text => FText;

        public AutoResizeEventArgs()
        {
            //Do Nothing
        }

        public AutoResizeEventArgs(string aText, System.Drawing.Size aNewSize) 
            : this()
        {
            FText = aText;
            FNewSize = aNewSize;
        }
    }
}
