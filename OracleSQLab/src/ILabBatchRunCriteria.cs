using System.Xml;
using ZenmeMex.Preferences;

namespace ZenmeMex.Oracle.SQLab
{
    /// <summary>
    /// A SQL Lab page whose criteria also travel with a batch run as XML (written from its implementers).
    /// </summary>
    public interface ILabBatchRunCriteria
    {
        void ToCriteriaXML(XmlWriter writer);
        void FromCriteriaXML(XmlReader reader);
        ValidateResult ValidateInput(out string stringMsg);
        string XMLNodeName { get; }
    }
}
