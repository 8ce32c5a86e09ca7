/*
 * One method that adds a search page view object.
 */
using System;
using System.Windows;
using System.Waf.Applications;
namespace ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces
{
    internal interface ISearchHomeService
    {
        void AddSearchPageView(Object aPage);
    }
}
