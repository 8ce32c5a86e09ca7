 

/*
 * Keeps a process-wide Hashtable exposed through ShowedDialog and turns MessageBoxCaption and
 * MessageBoxID values into strings. ShowMessage uses the caption lookup to fill in blank captions.
 */
namespace Torritix.Tuning.MessageBox
{
    using Microsoft.Win32;
    using System.Collections;

    public static class TMessageDialog
    {
        /// <summary>
        /// Created once when the type initialises; the setter swaps the whole table, so references
        /// taken earlier keep pointing at the old one.
        /// </summary>
        private static Hashtable FShowedDialog = new Hashtable();
        public static Hashtable ShowedDialog
        {
            get
            {
                return FShowedDialog;
            }
            set
            {
                FShowedDialog = value;
            }
        }

        public static string GetMessageBoxCaption(MessageBoxCaption aCaption)
        {
            string aMessageBoxCaption = "";
            // Any value without a case keeps the initial empty string.
            switch (aCaption)
            {
                case MessageBoxCaption.Product_Name:
                    // Product_Name reads Application.ProductName; the other kinds read members of
                    // rcMessageBoxCommon.
                    aMessageBoxCaption = System.Windows.Forms.Application.ProductName;
                    break;
                case MessageBoxCaption.Information:
                    aMessageBoxCaption = rcMessageBoxCommon.Information;
                    break;
                case MessageBoxCaption.Warning:
                    aMessageBoxCaption = rcMessageBoxCommon.Warning;
                    break;
                case MessageBoxCaption.Error:
                    aMessageBoxCaption = rcMessageBoxCommon.Error;
                    break;
                case MessageBoxCaption.Question:
                    aMessageBoxCaption = rcMessageBoxCommon.Question;
                    break;
                case MessageBoxCaption.Confirmation:
                    aMessageBoxCaption = rcMessageBoxCommon.Confirmation;
                    break;
                default:
                    break;
            }

            return aMessageBoxCaption;
        }

        public static string GetMsgBoxID(MessageBoxID aID)
        {
            string aMsgBoxID = "";
            // Only LongOptimizationProcessWarning maps to a non-empty name; NULL and any unlisted
            // value return an empty string.
            switch (aID)
            {
                case MessageBoxID.LongOptimizationProcessWarning:
                    aMsgBoxID = "LongOptimizationProcessWarning";
                    break;
                case MessageBoxID.NULL:
                    aMsgBoxID = "";
                    break;
                default:
                    break;
            }

            return aMsgBoxID;
        }
    }
}
