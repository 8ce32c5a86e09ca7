/*
 * Stores nine independent on/off flags, one for each popup menu command: open, undo/redo, copy,
 * cut, paste, save, print, delete and select all. Each flag is a read/write property over its own
 * private field. The class builds no menu and draws nothing; it only holds these choices for other
 * code to read.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ZenmeMex.Common
{
    public class MenuPopup
    {
        /// <summary>
        /// Every flag starts false because no constructor or initializer sets it, so each property
        /// returns false until a caller sets it.
        /// </summary>
        bool FShowOpenButton;

        /// <summary>
        /// Backs ShowUndoRedoButton; one flag covers both undo and redo, so the two cannot be
        /// toggled apart.
        /// </summary>
        bool FShowUndoRedo;

        bool FShowCopy;

        bool FShowCut;

        bool FShowPaste;
        
        bool FShowSave;
        
        bool FShowPrint;
        
        bool FShowDelete;
        
        bool FShowSelectAll;
        

        /// <summary>
        /// The setters store the value as given, with no validation and no change notification, so
        /// a new value has effect only when something reads the property again.
        /// </summary>
        public bool ShowOpenButton

        {

            get

            {

                return FShowOpenButton;

            }

            set

            {

                FShowOpenButton = value;

            }

        }
        public bool ShowUndoRedoButton

        {

            get

            {

                return FShowUndoRedo;

            }

            set

            {

                FShowUndoRedo = value;

            }

        }
        public bool ShowCopyButton

        {

            get

            {

                return FShowCopy;

            }

            set

            {

                FShowCopy = value;

            }

        }

        public bool ShowCutButton

        {

            get

            {

                return FShowCut;

            }

            set

            {

                FShowCut = value;

            }

        }

        public bool ShowPasteButton

        {

            get

            {

                return FShowPaste;

            }

            set

            {

                FShowPaste = value;

            }

        }

        public bool ShowSaveButton

        {

            get

            {

                return FShowSave;

            }

            set

            {

                FShowSave = value;

            }

        }

        public bool ShowPrintButton

        {

            get

            {

                return FShowPrint;

            }

            set

            {

                FShowPrint = value;

            }

        }
        public bool ShowDeleteButton

        {

            get

            {

                return FShowDelete;

            }

            set

            {

                FShowDelete = value;

            }

        }
        public bool ShowSelectAllButton

        {

            get

            {

                return FShowSelectAll;

            }

            set

            {

                FShowSelectAll = value;

            }

        }

       
    }
}
