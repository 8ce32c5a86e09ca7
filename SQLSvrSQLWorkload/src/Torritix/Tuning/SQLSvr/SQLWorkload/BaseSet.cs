/*
 * Holds the settings and results of one workload set: a target connection (profile, database,
 * parsing user, password), a matching source connection, scan criteria, scanned statements,
 * progress, counters and an error message. Identity rests only on ID, because Equals and
 * GetHashCode both compare ID alone, so two sets with the same ID are equal whatever their other
 * fields hold. Renaming through Name or ItemName raises PropertyChanged under "ItemName".
 */
using System;

using Torritix.Tuning.Common;

using Torritix.Tuning.SQLSvr.SQLWorkload;

namespace Torritix.Tuning.SQLSvr.SQLWorkload
{
    public class BaseSet : UniqueID, ISessionItem, System.ComponentModel.INotifyPropertyChanged
    {
        private string FID;
        private string FName;

        private string FConnectionProfile;
        private string FDatabase;
        /// <summary>
        /// Password and SourcePassword have setters only, so these fields can be written from
        /// outside but not read back through a property.
        /// </summary>
        private string FPassword;
        private string FSourcePassword;
        public string ParsingUser;

        private string FSourceConnectionProfile;
        public string SourceParsingUser;
        private string FSourceDatabase;

        public string ErrorMessage;

        public ScanCriteria ScanCriteria;
        public ScannedSQLs ScannedSQLs;
        public Torritix.Tuning.SQLSvr.Business.Common.Progress Progress;

        private Torritix.Tuning.SQLSvr.Business.Common.UIAction FUIAction;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public Torritix.Tuning.SQLWorkload.SQLCounters SQLCounters = null;

        public override string ID
        {
            get
            {
                return FID;
            }
            set
            {
                FID = value;
            }
        }

        public string Name
        {
            get
            {
                return FName;
            }
            set
            {
                // The event fires only when the value really changes, so setting the same name
                // twice raises nothing.
                if (FName != value)
                {
                    FName = value;
                    // The raised name is "ItemName", not "Name"; ItemName reads and writes this
                    // same field, so listeners bound to ItemName see the rename.
                    if (PropertyChanged != null)
                        PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ItemName"));
                }
            }
        }

        public Torritix.Tuning.SQLSvr.Business.Common.UIAction UIAction
        {
            get { return FUIAction; }
            set { FUIAction = value; }
        }

        public string ConnectionProfile
        {
            get { return FConnectionProfile; }
            set { FConnectionProfile = value; }
        }

        public string SourceConnectionProfile
        {
            get { return FSourceConnectionProfile; }
            set { FSourceConnectionProfile = value; }
        }

        public string Password
        {
            set { FPassword = value; }
        }

        public string SourcePassword
        {
            set { FSourcePassword = value; }
        }

        public string SourceDatabase
        {
            get { return FSourceDatabase; }
            set { FSourceDatabase = value; }
        }

        public string Database
        {
            get { return FDatabase; }
            set { FDatabase = value; }
        }

        public string ItemName
        {
            get { return Name; }
            set { Name = value; }
        }

        /// <summary>
        /// Returns Name as stored, which is null until a name is set.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        public override bool Equals(object obj)
        {
            bool bReturn = false;
            if (obj is BaseSet)
            {
                BaseSet bs = (BaseSet)obj;
                // String == compares by value, and two sets whose IDs are both null also count as
                // equal.
                if (this.ID == bs.ID)
                    bReturn = true;
            }
            return bReturn;
        }

        public override int GetHashCode()
        {
            // A null ID hashes to 0, which keeps equal sets, including those with null IDs, at
            // equal hash codes.
            return this.ID == null ? 0 : this.ID.GetHashCode();
        }
    }
}
