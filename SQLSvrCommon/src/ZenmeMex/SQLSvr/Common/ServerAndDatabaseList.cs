/*
 * Value types holding the details of one server; ServerInfo2 repeats ServerInfo's fields and adds
 * domain, IP address, version text and a visibility flag. As structs they are copied on
 * assignment, so editing a copy leaves the source unchanged.
 */
using System;

using System.Xml.Xsl;
using System.Xml.XPath;
using System.Xml.Serialization;

namespace ZenmeMex.SQLSvr.Common
{
    public struct ServerInfo
    {
        public PlatformID Platform;
        public string ServerName;
        public uint MajorVersion;
        public uint MinorVersion;
        public uint Type;
        public string Comment;
    }

    public struct ServerInfo2
    {
        public PlatformID Platform;
        public string ServerName;
        public uint MajorVersion;
        public uint MinorVersion;
        public uint Type;
        public string Comment;
        public string DomainName;
        public string IPAddress;
        public bool RowVisiable;
        public string Version;
    }
}
