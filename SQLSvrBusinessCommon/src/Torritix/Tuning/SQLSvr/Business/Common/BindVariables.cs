/*
 * Holds one query bind variable (id, name, SQL type name, value, null flag, owner) and converts it
 * to and from XML in two layouts. ToXML writes Id, Name, DataType and Null as attributes of a Bind
 * element with Value and Owner children, and FillfromXML reads that layout back. ToXMLNode writes
 * lowercase null and type attributes with BindID, BindName and BindValue children, which
 * FillfromXMLLastModifyVars reads; FillfromXMLNode reads a third child-element layout. Each Fill
 * method first resets every field, so an instance can be refilled, and any field whose XML item is
 * absent keeps its reset value.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Xml;
using ZenmeMex.Common.Foundation;

namespace ZenmeMex.SQLSvr.Business.Common;

/// <summary>
/// Shows the same fields, in the same order, as ToString; Owner is left out of both.
/// </summary>
[DebuggerDisplay(
    "BindVariables: Id:{Id} Name:{Name} DataType:{DataType} IsNull:{IsNull} Value:{Value}")]
public class BindVariables
{
    #region Constants

    /// <summary>
    /// The Bind element, its Id, Name, DataType and Null attributes and its Value and Owner
    /// children form the layout that ToXML writes and FillfromXML parses.
    /// </summary>
    public const string NODE_BIND = "Bind";
    public const string ATTR_ID = "Id";
    public const string ATTR_NAME = "Name";
    public const string ATTR_DATATYPE = "DataType";
    public const string ATTR_NULL = "Null";
    public const string NODE_VALLUE = "Value";
    public const string NODE_OWNER = "Owner";
    public const string C_ISNULL = "IsNull";
    /// <summary>
    /// Child element names for the node layouts: ToXMLNode writes BindID, BindName and BindValue,
    /// and FillfromXMLNode also reads BindDatatype and BindOwner.
    /// </summary>
    public const string NODE_ID = "BindID";
    public const string NODE_NAME = "BindName";
    public const string NODE_DATATYPE = "BindDatatype";
    public const string NODE_BINDVALLUE = "BindValue";
    public const string NODE_BINDOWNER = "BindOwner";

    /// <summary>
    /// Lowercase attribute names on the Bind element in the ToXMLNode layout;
    /// FillfromXMLLastModifyVars looks attributes up under these exact names, not under ATTR_NULL
    /// or ATTR_DATATYPE.
    /// </summary>
    public const string C_TYPE = "type";
    public const string C_NULL = "null";

    #endregion Constants

    /// <summary>
    /// FIsNull starts true in the parameterless constructor and in FillfromXML, but false in
    /// FillfromXMLNode and FillfromXMLLastModifyVars, so a missing null attribute means a different
    /// thing in each layout.
    /// </summary>
    private bool FIsNull;
    private string FDataType;
    private string FId;
    private string FName;
    /// <summary>
    /// Typed as object: after any Fill method it holds a string, while the five-argument
    /// constructor and the Value setter accept any object.
    /// </summary>
    private object FValue;
    private string Fowner;

    /// <summary>
    /// Text fields start as empty strings rather than null, and the bind starts flagged as null.
    /// </summary>
    public BindVariables()
    {
        FId = string.Empty;
        FName = string.Empty;
        FDataType = string.Empty;
        FIsNull = true;
        FValue = string.Empty;
        Fowner = string.Empty;
    }

    /// <summary>
    /// Stores the arguments as given, null included; Owner starts empty. Value is stored by
    /// reference, so a Clone and its source share the same value object.
    /// </summary>
    public BindVariables(string aId, string aName, string aDataType, object aValue, bool aIsNull)
    {
        FId = aId;
        FName = aName;
        FDataType = aDataType;
        FValue = aValue;
        FIsNull = aIsNull;
        Fowner = "";
    }

    /// <summary>
    /// Parses the attribute layout that ToXML produces.
    /// </summary>
    public BindVariables(string aXml)
    {
        FillfromXML(aXml);
    }

    public BindVariables(string aXml, bool aIsReadFromNodeValue)
    {
        // true selects the child-element reader FillfromXMLNode, false selects the attribute
        // reader FillfromXML.
        if (aIsReadFromNodeValue)
            FillfromXMLNode(aXml);
        else
            FillfromXML(aXml);
    }

    public virtual void FillfromXML(string aXml)
    {
        FId = string.Empty;
        FName = string.Empty;
        FDataType = string.Empty;
        FIsNull = true;
        FValue = string.Empty;
        Fowner = string.Empty;
        string tmpValue;
        using (var tmpStringReader = new StringReader(aXml))
        {
            using (var tmpXMLReader = XmlReader.Create(tmpStringReader))
            {
                // MoveToContent moves to the root element, and the do-while inspects that root
                // before the first Read advances; a plain while (Read()) loop would step past the
                // root Bind element and miss its attributes.
                tmpXMLReader.MoveToContent();
                do
                {
                    // Only start elements are examined, so the end tags of Value or Owner do not
                    // trigger another read.
                    if (tmpXMLReader.NodeType == XmlNodeType.Element)
                    {
                        if (tmpXMLReader.Name == NODE_BIND)
                        {
                            tmpValue = tmpXMLReader.GetAttribute(ATTR_ID);
                            // An empty or missing attribute leaves the reset value in place
                            // instead of writing an empty string over it.
                            if (!string.IsNullOrEmpty(tmpValue))
                                FId = tmpValue;

                            tmpValue = tmpXMLReader.GetAttribute(ATTR_NAME);
                            if (!string.IsNullOrEmpty(tmpValue))
                                FName = tmpValue;

                            tmpValue = tmpXMLReader.GetAttribute(ATTR_DATATYPE);
                            if (!string.IsNullOrEmpty(tmpValue))
                                FDataType = tmpValue;

                            tmpValue = tmpXMLReader.GetAttribute(ATTR_NULL);
                            // Convert.ToBoolean accepts True or False in any letter case, which is
                            // how bool.ToString in ToXML writes it, and throws FormatException on
                            // any other text.
                            if (!string.IsNullOrEmpty(tmpValue))
                                FIsNull = Convert.ToBoolean(tmpValue);
                        }
                        else if (tmpXMLReader.Name == NODE_VALLUE)
                            FValue = TBaseXMLOperator.readNodeValue(tmpXMLReader);
                        else if (tmpXMLReader.Name == NODE_OWNER)
                            Fowner = TBaseXMLOperator.readNodeValue(tmpXMLReader);
                    }
                } while (tmpXMLReader.Read());
            }
        }
    }

    /// <summary>
    /// Only the Null attribute comes from the Bind element; every other field comes from the
    /// BindID, BindName, BindDatatype, BindValue and BindOwner children. The BindValue text is
    /// passed through TDBAccessHelper.QuotationString before it is stored, which the other two
    /// readers do not do.
    /// </summary>
    public virtual void FillfromXMLNode(string aXml)
    {
        FId = string.Empty;
        FName = string.Empty;
        FDataType = string.Empty;
        FIsNull = false;
        FValue = string.Empty;
        Fowner = string.Empty;
        string tmpValue;
        using (var tmpStringReader = new StringReader(aXml))
        {
            using (var tmpXMLReader = XmlReader.Create(tmpStringReader))
            {
                tmpXMLReader.MoveToContent();
                do
                {
                    if (tmpXMLReader.NodeType == XmlNodeType.Element)
                    {
                        if (tmpXMLReader.Name == NODE_BIND)
                        {
                            tmpValue = tmpXMLReader.GetAttribute(ATTR_NULL);
                            if (!string.IsNullOrEmpty(tmpValue))
                                FIsNull = Convert.ToBoolean(tmpValue);
                        }
                        else if (tmpXMLReader.Name == NODE_ID)
                            FId = TBaseXMLOperator.readNodeValue(tmpXMLReader);
                        else if (tmpXMLReader.Name == NODE_NAME)
                            FName = TBaseXMLOperator.readNodeValue(tmpXMLReader);
                        else if (tmpXMLReader.Name == NODE_DATATYPE)
                            FDataType = TBaseXMLOperator.readNodeValue(tmpXMLReader);
                        else if (tmpXMLReader.Name == NODE_BINDVALLUE)
                            FValue =
                                TDBAccessHelper.QuotationString(TBaseXMLOperator.readNodeValue(tmpXMLReader));
                        else if (tmpXMLReader.Name == NODE_BINDOWNER)
                            Fowner = TBaseXMLOperator.readNodeValue(tmpXMLReader);
                    }
                } while (tmpXMLReader.Read());
            }
        }
    }

    /// <summary>
    /// Reads the layout that ToXMLNode writes: lowercase null and type attributes plus BindID,
    /// BindName and BindValue children. DataType, Name and Value are set through their properties,
    /// and Owner stays empty because this layout carries none.
    /// </summary>
    public virtual void FillfromXMLLastModifyVars(string aXml)
    {
        FId = string.Empty;
        FName = string.Empty;
        FDataType = string.Empty;
        FIsNull = false;
        FValue = string.Empty;
        Fowner = string.Empty;
        string tmpValue;
        using (var tmpStringReader = new StringReader(aXml))
        {
            using (var tmpXMLReader = XmlReader.Create(tmpStringReader))
            {
                tmpXMLReader.MoveToContent();
                do
                {
                    if (tmpXMLReader.Name == NODE_BIND)
                    {
                        tmpValue = tmpXMLReader.GetAttribute(C_NULL);
                        if (!string.IsNullOrEmpty(tmpValue))
                            FIsNull = tmpValue.ToUpper() == "TRUE";

                        tmpValue = tmpXMLReader.GetAttribute(C_TYPE);
                        if (!string.IsNullOrEmpty(tmpValue))
                            this.DataType = tmpValue;
                    }
                    else if (tmpXMLReader.Name == NODE_ID)
                        FId = TBaseXMLOperator.readNodeValue(tmpXMLReader);
                    else if (tmpXMLReader.Name == NODE_NAME)
                        this.Name = TBaseXMLOperator.readNodeValue(tmpXMLReader);
                    else if (tmpXMLReader.Name == NODE_BINDVALLUE)
                        this.Value = TBaseXMLOperator.readNodeValue(tmpXMLReader);
                } while (tmpXMLReader.Read());
            }
        }
    }

    /// <summary>
    /// Writes the attribute layout that FillfromXML reads back, using
    /// TBaseXMLOperator.InterWriteSettings, and returns the whole document as a string.
    /// </summary>
    public virtual string ToXML()
    {
        var tmpStringWriteBuilder = new System.Text.StringBuilder();
        //Special WriterSettings which not indent bind value
        using (var tmpWriter = XmlWriter.Create(tmpStringWriteBuilder, TBaseXMLOperator.InterWriteSettings))
        {
            tmpWriter.WriteStartDocument();
            tmpWriter.WriteStartElement(NODE_BIND);
            tmpWriter.WriteAttributeString(ATTR_ID, this.Id);
            tmpWriter.WriteAttributeString(ATTR_NAME, this.Name);
            tmpWriter.WriteAttributeString(ATTR_DATATYPE, this.DataType);
            // bool.ToString gives True or False, which Convert.ToBoolean in FillfromXML parses
            // back.
            tmpWriter.WriteAttributeString(ATTR_NULL, FIsNull.ToString());
            tmpWriter.WriteStartElement(NODE_VALLUE);
            // Value + "" turns null into an empty string and any other object into its ToString()
            // text, so 42 becomes "42"; that text is HtmlEncode'd before it is placed in CDATA.
            tmpWriter.WriteCData(TBaseXMLOperator.HtmlEncode(this.Value + ""));
            tmpWriter.WriteEndElement();

            tmpWriter.WriteStartElement(NODE_OWNER);
            tmpWriter.WriteCData(TBaseXMLOperator.HtmlEncode(this.Owner));
            tmpWriter.WriteEndElement();

            tmpWriter.WriteEndElement();
            tmpWriter.WriteEndDocument();
            tmpWriter.Close();
        }

        // The builder holds the complete output only after the writer has been flushed and closed,
        // which happens before this line.
        return tmpStringWriteBuilder.ToString();
    }

    /// <summary>
    /// Writes the layout that FillfromXMLLastModifyVars reads. Owner is not written, so it is lost
    /// on that round trip, and a null Id or Name is written as an empty string.
    /// </summary>
    public virtual string ToXMLNode()
    {
        var tmpStringWriteBuilder = new System.Text.StringBuilder();
        //Special WriterSettings which not indent bind value
        using (var tmpWriter = XmlWriter.Create(tmpStringWriteBuilder, TBaseXMLOperator.InterWriteSettings))
        {
            tmpWriter.WriteStartDocument();
            tmpWriter.WriteStartElement(NODE_BIND);
            tmpWriter.WriteAttributeString(C_NULL, FIsNull.ToString());
            tmpWriter.WriteAttributeString(C_TYPE, this.DataType);
            tmpWriter.WriteStartElement(NODE_ID);
            tmpWriter.WriteCData(TBaseXMLOperator.HtmlEncode(FId ?? ""));
            tmpWriter.WriteEndElement();

            tmpWriter.WriteStartElement(NODE_NAME);
            tmpWriter.WriteCData(TBaseXMLOperator.HtmlEncode(this.Name ?? ""));
            tmpWriter.WriteEndElement();

            tmpWriter.WriteStartElement(NODE_BINDVALLUE);
            tmpWriter.WriteCData(TBaseXMLOperator.HtmlEncode(this.Value + ""));
            tmpWriter.WriteEndElement();

            tmpWriter.WriteEndElement();
            tmpWriter.WriteEndDocument();
            tmpWriter.Close();
        }

        return tmpStringWriteBuilder.ToString();
    }


    #region Properties

    public string Owner
    {
        get { return Fowner; }
        set { Fowner = value; }
    }

    public string Id
    {
        get { return FId; }
        set { FId = value; }
    }

    public string Name
    {
        get { return FName; }
        set { FName = value; }
    }

    public object Value
    {
        get { return FValue; }
        set { FValue = value; }
    }

    public string DataType
    {
        get { return FDataType; }
        set { FDataType = value; }
    }

    public bool IsNull
    {
        get { return FIsNull; }
        set { FIsNull = value; }
    }

    #endregion Properties

    /// <summary>
    /// Static form of Clone; a null argument throws NullReferenceException.
    /// </summary>
    public static BindVariables Clone(BindVariables aBindVar)
    {
        return aBindVar.Clone();
    }

    public override string ToString()
    {
        return string.Format(
            "BindVariables: Id:{0} Name:{1} DataType:{2} IsNull:{3} Value:{4}", Id, Name, DataType, IsNull,
            Value);
    }

    /// <summary>
    /// Throws InvalidCastException for a non-BindVariables argument and NullReferenceException for
    /// null. Value is compared with object.Equals, so two equal values held in separate objects
    /// compare equal. Owner is not compared.
    /// </summary>
    public override bool Equals(object obj)
    {
        var bind = (BindVariables)obj;
        return Id == bind.Id && Name == bind.Name && object.Equals(Value, bind.Value) &&
               DataType == bind.DataType && IsNull == bind.IsNull;
    }

    /// <summary>
    /// Hashes the same fields that Equals compares, so objects that Equals treats as equal hash
    /// the same.
    /// </summary>
    public override int GetHashCode()
    {
        return new { Id, Name, Value, DataType, IsNull }.GetHashCode();
    }

    /// <summary>
    /// Copies all six fields including Owner, which Equals ignores. Value keeps the same object
    /// reference, so a mutable value is shared between the original and the copy.
    /// </summary>
    public BindVariables Clone()
    {
        return new BindVariables(Id, Name, DataType, Value, IsNull) { Owner = Owner };
    }
}
