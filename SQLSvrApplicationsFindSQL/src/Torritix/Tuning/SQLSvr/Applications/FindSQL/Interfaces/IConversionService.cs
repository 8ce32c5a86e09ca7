/*
 * Converts a selected set with its sub-search list; because Convert returns void, any result comes
 * back only through the callback.
 */
using System;
using System.Collections.Generic;
using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces
{
    public interface IConversionService
    {
        void Convert(SetDataModel aSelectItem, IEnumerable<SetDataModel> aSubSearchList, Action<SetDataModel, IEnumerable<SetDataModel>> aCallbackActionOnComplete);
    }
}
