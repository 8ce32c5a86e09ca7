/*
 * Defines small argument holders. SGAGraphArgument is a plain bag of strings. PAInstaceArgument
 * keeps a key, an instance name and a host name, raises PropertyChanged when one of them really
 * changes and prints itself as host\instance. KeyValueString pairs a key with a value and displays
 * only the value.
 */
using System.ComponentModel;

using ZenmeMex.Common;

namespace ZenmeMex.SQLSvr.SQLWorkload
{
   public class SGAGraphArgument
   {
      public string SetID;
      public string Schema; // Analyze Impact: the SGA chart's schema
      public string ConnectionProfile;
      public string Database;
      public string Argument;
   }

   public class PAInstaceArgument : INotifyPropertyChanged
   {
      /// <summary>
      /// These strings are passed to NotifyPropertyChanged and equal the property names, so
      /// listeners that match by property name find them.
      /// </summary>
      public const string C_Key = "Key";
      public const string C_InstanceName = "InstanceName";
      public const string C_HostName = "HostName";

      private string FKey;

      public string Key
      {
         get { return FKey; }
         set 
         {
            // Only a changed value is stored and announced; repeating the current value raises
            // nothing. The other two setters follow the same rule.
            if (FKey != value)
            {
               FKey = value;
               NotifyPropertyChanged(C_Key);
            }
         }
      }

      private string FInstanceName;

      public string InstanceName
      {
         get { return FInstanceName; }
         set 
         {
            if (FInstanceName != value)
            {
               FInstanceName = value;
               NotifyPropertyChanged(C_InstanceName);
            }
         }
      }

      private string FHostName;

      public string HostName
      {
         get { return FHostName; }
         set 
         {
            if (FHostName != value)
            {
               FHostName = value;
               NotifyPropertyChanged(C_HostName);
            }
         }
      }



      public override string ToString()
      {
         string result = string.Empty;

         // The host and its backslash are added only for a non-empty host: HostName srv and
         // InstanceName inst give srv\inst, an empty host gives inst, and a null instance name
         // leaves srv\.
         if(!string.IsNullOrEmpty(FHostName))
         {
            result += FHostName + @"\";
         }

         return result + FInstanceName;
      }

      #region INotifyPropertyChanged Members

      //Give subscriber the right to not be notified
      public event PropertyChangedEventHandler PropertyChanged;

      private void NotifyPropertyChanged(string name)
      {
         //If anyone subscribed to the event, raise it.
         if (PropertyChanged != null)
         {
            PropertyChanged(this, new PropertyChangedEventArgs(name));
         }
      }

      #endregion
   }

   public class KeyValueString
   {
      public string Key;
      public string Value;
      public KeyValueString(string aKey, string aValue)
      {
         Key = aKey;
         Value = aValue; 
      }

      /// <summary>
      /// Only Value is shown, so a list of these displays values while Key stays available to code.
      /// </summary>
      public override string ToString()
      {
         return this.Value;
      }
   }

}
