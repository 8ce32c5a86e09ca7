/*
 * A named item identified by a string ID that carries connection profiles, databases, parsing
 * users and write-only passwords for a target side and a source side, plus scan criteria, scanned
 * SQLs, progress, a UI action and counters. Two sets are equal exactly when their IDs match, and
 * the hash follows the ID so the two stay consistent in hashed collections. Name is the only
 * member that raises PropertyChanged, and it reports the change as ItemName, the property that
 * forwards to Name.
 */
using System;
using ZenmeMex.Common;
using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.SQLWorkload;
using System.ComponentModel;

namespace ZenmeMex.SQLSvr.SQLWorkload
{
   public class BaseSet : UniqueID, ISessionItem, INotifyPropertyChanged
   {
      private string FID;
      public override string ID
      {
         get { return FID; }
         set { FID = value; }
      }
      private string FName;
      public string Name
      {
         get { return FName; }
	      set 
	      { 
            // Assigning the current name again raises nothing; only a real change notifies.
            if (FName != value)
            {
               FName = value;
               if (PropertyChanged != null)
               {
                  // The event carries ItemName, not Name, so a listener watching for Name gets no
                  // notice from this setter.
                  PropertyChanged(this, new PropertyChangedEventArgs("ItemName"));
               }
            }
	      }
      }

      private string FConnectionProfile;
      public string ConnectionProfile
      {
         get { return FConnectionProfile; }
         set { FConnectionProfile = value; }
      }

      private string FSourceConnectionProfile;
      public string SourceConnectionProfile
      {
         get { return FSourceConnectionProfile; }
         set { FSourceConnectionProfile = value; }
      }

      
      string FPassword;
      /// <summary>
      /// Write-only: the value goes into FPassword and no getter exposes it; SourcePassword works
      /// the same way for FSourcePassword.
      /// </summary>
      public string Password
      {
	      set { FPassword = value; }
      }

      string FSourcePassword;
      public string SourcePassword
      {
	      set { FSourcePassword = value; }
      }

      private string FSourceDatabase;
      public string SourceDatabase
      {
         get { return FSourceDatabase; }
         set { FSourceDatabase = value; }
      }
      
      private string FDatabase;
      public string Database
      {
         get { return FDatabase; }
         set { FDatabase = value; }
      }
      
      public string ParsingUser;

      public string SourceParsingUser;
      public string ItemName 
      {
         get
         {
            return this.Name;
         }
         // Setting ItemName goes through the Name setter, so it raises the same ItemName notice.
         set
         {
            this.Name = value;
         }

      }
      public string ErrorMessage;
      public ScanCriteria ScanCriteria;

      public ScannedSQLs ScannedSQLs;

      public override string ToString()
      {
         return this.Name;
      }

      /// <summary>
      /// Equality compares only ID with string ==; a null or non-BaseSet argument gives false, and
      /// two sets whose IDs are both null count as equal.
      /// </summary>
      public override bool Equals(object obj)
      {
         bool result = false;

         if (obj is BaseSet)
         {
            var set = (BaseSet)obj;
            if (this.ID == set.ID)
            {
               result = true;
            }
         }

         return result;

      }

      /// <summary>
      /// The hash is built from ID, so two equal sets hash alike.
      /// </summary>
      public override int GetHashCode()
      {
         return this.ID == null ? 0 : this.ID.GetHashCode();
      }

      #region INotifyPropertyChanged Members

      //Give subscriber the right to not be notified
      public event PropertyChangedEventHandler PropertyChanged;


      #endregion

      public Progress Progress;

      private UIAction FUIAction;

      public ZenmeMex.SQLSvr.Business.Common.UIAction UIAction
      {
         get { return FUIAction; }
         set { FUIAction = value; }
      }

      public SQLCounters SQLCounters;
   }
}
