/*
 * Plain value structs: one pairs a database name with its user list, and both are flagged as
 * default; ToString returns the name so lists display it.
 */
using System.Collections.Generic;
using System.Data.SqlClient;

namespace ZenmeMex.SQLSvr.Common
{
    public struct DBUser
    {
        public string User;
        public bool IsDefault;

        public override string ToString()
        {
            return User;
        }
    }

    public struct DatabaseAndUsers
    {
        public string Database;
        public List<DBUser> UserList;
        public bool IsDefault;

        public override string ToString()
        {
            return Database;
        }
    }
}
