/*
 * Carries the result of checking one pooled connection profile from the code that raises a
 * validation event to its handlers. Handlers may read the profile and overwrite Validation and
 * Message, but the profile itself is fixed once the object is constructed.
 */
using System;

namespace ZenmeMex.SQLSvr.Common
{
    public class ValidateConnectionEventArgs : EventArgs
    {
        /// <summary>
        /// Assigned only by the two-argument constructor, since ConnProfile has no setter.
        /// </summary>
        private ConnectionPoolWrapper.ConnectionProfile FProfile;
        private string FMessage;
        private bool FValidation;

        /// <summary>
        /// is the connection valid
        /// </summary>
        public bool Validation
        {
            get
            {
                return FValidation;
            }
            set
            {
                FValidation = value;
            }
        }

        /// <summary>
        /// the validation message
        /// </summary>
        public String Message
        {
            get
            {
                return FMessage;
            }
            set
            {
                FMessage = value;
            }
        }

        /// <summary>
        /// the profile associated with the event
        /// </summary>
        public ConnectionPoolWrapper.ConnectionProfile ConnProfile
        {
            get
            {
                return FProfile;
            }
        }

        /// <summary>
        /// Defaults to invalid with an empty message, so a handler that sets nothing reports
        /// failure; the profile stays null here.
        /// </summary>
        public ValidateConnectionEventArgs()
        {
            FValidation = false;
            FMessage = String.Empty;
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so Message starts empty before the
        /// profile and initial result are stored.
        /// </summary>
        public ValidateConnectionEventArgs( ConnectionPoolWrapper.ConnectionProfile aProfile, bool aValidation ) : this()
        {
            FProfile = aProfile;
            FValidation = aValidation;
        }

    }

}
