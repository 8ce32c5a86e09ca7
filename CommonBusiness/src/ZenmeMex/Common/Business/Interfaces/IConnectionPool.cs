/*
 * Declares a store of connection profiles. It creates, changes and removes profiles, loads the
 * profile list, asks for login details, reads a password, and checks that a profile is valid for a
 * product module.
 */
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;

namespace ZenmeMex.Common.Business.Interfaces
{
    public interface IConnectionPool
    {
        /// <summary>
        /// CA1021 warns on out and ref parameters. MessageId 1# points at zero-based parameter
        /// index 1, aDataTable, and both parameters are ref, so an implementation may replace the
        /// caller's list as well as the profile.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "1#")]
        bool NewConnection(ref IConnectionProfile aProfile, ref ObservableCollection<IConnectionProfile> aDataTable);
        bool RemoveConnection(IConnectionProfile aProfile);
        [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "1#")]
        bool ModifyConnection(ref IConnectionProfile aProfile, ref ObservableCollection<IConnectionProfile> aDataTable);
        ObservableCollection<IConnectionProfile> LoadConnectionProfileList();
        string GetPassword(string aProfileString);
        [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "0#")]
        bool RequestLoginInfo(ref IConnectionProfile aProfile);
        /// <summary>
        /// The overload below does the same check and also passes a profile back through ref.
        /// </summary>
        bool IsConnectionProfileValid(string[] aList, TBaseCommon.ProductModule aCaller);
        [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "2#")]
        bool IsConnectionProfileValid(string[] aList, TBaseCommon.ProductModule aCaller, ref IConnectionProfile aProfile);
        [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "0#"), SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "2#")]
        bool CheckAndGetProfile(ref IConnectionProfile[] aProfile, ref ObservableCollection<IConnectionProfile> aProfileList, ref string[] aDBVersion);
    }
}
