/*
 * Lets a detail page receive the view object it should display.
 */
using System;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces
{
    internal interface IDetailPageInterface
    {   
        void SetContentView(Object aView);
    }
}
