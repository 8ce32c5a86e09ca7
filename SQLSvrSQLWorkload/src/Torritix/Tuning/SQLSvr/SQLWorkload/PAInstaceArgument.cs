/*
 * Holds the key, host name and instance name of one server instance, and raises PropertyChanged
 * when any of them changes. Each setter stores the value and notifies only when it differs from
 * the current one. ToString joins host and instance with a backslash, so HostName "srv1" and
 * InstanceName "inst" give "srv1\inst", while an empty host gives just "inst".
 */
using System;

namespace Torritix.Tuning.SQLSvr.SQLWorkload
{
    public class PAInstaceArgument : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// These constants equal the property names and are the names passed to
        /// PropertyChangedEventArgs, so listeners can compare against them.
        /// </summary>
        public const string C_Key = "Key";
        public const string C_InstanceName = "InstanceName";
        public const string C_HostName = "HostName";

        private string FKey;
        private string FHostName;
        private string FInstanceName;

        public string Key
        {
            get
            {
                return this.FKey;
            }
            set
            {
                if ((this.FKey != value))
                {
                    this.FKey = value;
                    this.NotifyPropertyChanged(C_Key);
                }
            }
        }

        public string InstanceName
        {
            get
            {
                return this.FInstanceName;
            }
            set
            {
                if ((this.FInstanceName != value))
                {
                    this.FInstanceName = value;
                    this.NotifyPropertyChanged(C_InstanceName);
                }
            }
        }

        public string HostName
        {
            get
            {
                return this.FHostName;
            }
            set
            {
                if ((this.FHostName != value))
                {
                    this.FHostName = value;
                    this.NotifyPropertyChanged(C_HostName);
                }
            }
        }

        public override string ToString()
        {
            string s = string.Empty;

            // Null or empty hosts are skipped along with their backslash; a null InstanceName
            // concatenates as empty, so both null give "".
            if (string.IsNullOrEmpty(this.FHostName)==false)
                s = s + this.FHostName + "\\";

            return s + this.FInstanceName;
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(String name)
        {
            // The check skips raising when no handler is attached, because the event is then null.
            if ((PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }
        }
    }
}
