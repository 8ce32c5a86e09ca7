using System;
using System.Xml;

namespace ZenmeMex.Common
{
  public static class XmlBuilder
  {
    /***********************************************************************
    \*  Class: GeneralCommand
    \*
    \*  This class takes care of the general command information. For now, it
    \*  takes care of the name and type of the command.
    \***********************************************************************/
    private class GeneralCommand
    {

      #region Attributes

      private string strName = "";
      private string strType = "";

      #endregion

      #region Properties

      public string commandName
      {
        get { return strName; }
        set { strName = value; }
      }

      public string commandType
      {
        get { return strType; }
        set { strType = value; }
      }

      #endregion

      #region Methods

      public string ToXml(XmlNode xmlnodeAdd)
      {
        // Returns an empty string unless both name and type are set.
        if (strName == "" || strType == "")
          return "";

        string[] aryAttName = {"Name", "Type"};
        string[] aryAttValue = {strName, strType};

        XmlDocument xmldocNew = new XmlDocument();
        XmlElement xmleNew = xmldocNew.CreateElement("Command");
        xmleNew = XmlBuilder.AddAttribute(xmldocNew, xmleNew, aryAttName, aryAttValue);
        xmleNew.AppendChild(xmlnodeAdd);

        return xmldocNew.ToString();
      }
      #endregion
    }
    
    //**********************************************************************
    // Method: AddAttribute
    // This overloaded function is to add a list of attribute and value to 
    // xmlNode.
    // @param: XmlDocument xmldocNew, XmlNode xmlnodeNew, string[] aryAttName, string[] aryAttValue
    //**********************************************************************
    public static XmlElement AddAttribute(XmlDocument xmldocNew, XmlElement xmleleRoot, string[] aryAttName, string[] aryAttValue)
    {
      // Names and values are paired by index. On a length mismatch, null is returned before any
      // attribute is added. Appending a name already present replaces the existing attribute.
      if (aryAttName.Length != aryAttValue.Length)
        return null;
      for (int i = aryAttName.GetLowerBound(0); i <= aryAttName.GetUpperBound(0); i++)
      {
        XmlAttribute attrNew = xmldocNew.CreateAttribute(aryAttName[i]);
        attrNew.Value = aryAttValue[i];
        xmleleRoot.Attributes.Append(attrNew);
      }
      return xmleleRoot;
    }
    /// <summary>
    /// Attributes is null for nodes that are not elements, so such nodes cause a
    /// NullReferenceException here.
    /// </summary>
    public static XmlNode AddAttribute(XmlDocument xmldocNew, XmlNode xmlnodeNew, string[] aryAttName, string[] aryAttValue)
    {
      if (aryAttName.Length != aryAttValue.Length)
        return null;
      
      for (int i = aryAttName.GetLowerBound(0); i <= aryAttName.GetUpperBound(0); i++)
      {
        XmlAttribute attrNew = xmldocNew.CreateAttribute(aryAttName[i]);
        attrNew.Value = aryAttValue[i];
        xmlnodeNew.Attributes.Append(attrNew);
      }
      return xmlnodeNew;
    }
    //**********************************************************************
    // Method: AddAttribute
    // This overloaded function is to add an attribute and value to node.
    //**********************************************************************
    public static XmlNode AddAttribute(XmlDocument aXmlDoc, XmlNode aNode, string aAttrName, string aAttrValue)
    {
      XmlAttribute lAttr = aXmlDoc.CreateAttribute(aAttrName);
      lAttr.Value = aAttrValue;
      aNode.Attributes.Append(lAttr);
      
      // Returns the new attribute, not the node it was added to.
      return lAttr;
    }
    //**********************************************************************
    // Method: AddNode
    // This method is to add an element xmlNode to xmlDoc.
    // @param: XmlDocument xmldocNew, XmlNode xmlnodeAdd, string aName
    //**********************************************************************
    public static XmlNode AddNode(XmlDocument aXmlDoc, XmlNode aParentNode, string aName, string aValue, bool aIsCData)
    {
      XmlNode lNewNode = aXmlDoc.CreateElement(aName);
      // An empty value leaves an empty element. With aIsCData, the text goes into a CDATA section
      // instead of escaped inner text.
      if (aValue != "")
      {
        if (aIsCData)
          lNewNode.AppendChild(aXmlDoc.CreateCDataSection(aValue));
        else
          lNewNode.InnerText = aValue;
      }

      // Without a parent, the node becomes the document element. A document holds only one, so a
      // second call with a null parent throws.
      if (aParentNode == null)
        aXmlDoc.AppendChild(lNewNode);
      else
        aParentNode.AppendChild(lNewNode);
      
      return lNewNode;
    }
  }
}
