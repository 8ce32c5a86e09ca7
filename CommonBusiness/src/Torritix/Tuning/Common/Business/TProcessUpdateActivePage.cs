/*
 * Delegate that updates the active page from XML text.
 */
namespace Torritix.Tuning.Common.Business
{
    public delegate void TProcessUpdateActivePage(string aXML);
}
