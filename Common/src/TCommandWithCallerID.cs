/*
 * An immutable pair of an untyped command object and the ID of the user control that issued it,
 * with a ToString for readable output.
 */
using System;

namespace ZenmeMex.Common {
    public struct TCommandWithCallerID {
        private Object OneCommand;
        private Object OneUserControlID;

        public TCommandWithCallerID(Object aCommand, Object aUserID) {
            OneCommand = aCommand;
            OneUserControlID = aUserID;
        }

        public Object UserControlID {
            get { return OneUserControlID; }
        }

        public Object ActionCommand {
            get { return OneCommand; }
        }

        public override string ToString() {
            // Convert.ToString turns null into an empty string, so a default value prints
            // "TCommandWithCallerID: [ | ]".
            return String.Format("TCommandWithCallerID: [{0} | {1}]", Convert.ToString(OneCommand), Convert.ToString(OneUserControlID));
        }


    }
}
