/*
 * Field names and a layout file name for the popup tree editor; Data has the same value as
 * BreadCrumbConsts.Data.
 */
using System;
using System.Security.AccessControl;

namespace ZenmeMex.Common
{
    public static  class PopupTreeEditConsts
    {
        public const string HeadButton = "HeadButton";
        public const string Data = "Data";
        public const string Type = "Type";
        public const string Name = "Name";

        public const string PopupTreeEditXml = "PopupTreeEdit.xml";
    }
}
