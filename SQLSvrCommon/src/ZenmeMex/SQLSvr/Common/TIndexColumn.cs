/*
 * Holds one column of an index: its name, its sort order and a data type string. It turns the name
 * and order into a Column XML fragment and reads them back. Copy, Assign and Clone carry only the
 * order and the name between instances.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Xml;
using ZenmeMex.Common;

namespace ZenmeMex.SQLSvr.Common
{
    [DebuggerDisplay("TIndexColumn: {Name} {Order}")]
    public class TIndexColumn
    {
        #region fields

        private TColumnOrder FOrder;

        private string FName;


        private string FDataType;

        #endregion fields

        #region properties

        public string DataType
        {
            get { return FDataType; }
            set { FDataType = value; }
        }

        public TColumnOrder Order
        {
            get { return FOrder; }
            set { FOrder = value; }
        }

        public string Name
        {
            get { return FName; }
            set { FName = value; }
        }

        #endregion properties

        #region constructor

        public TIndexColumn()
        {
            // The defaults give an unnamed column with no explicit order, which OrderDisplay shows
            // as "Ascending".
            Order = TColumnOrder.None;
            Name = "";
            DataType = "";
        }

        public TIndexColumn(System.Xml.XmlReader aXML)
            : this()
        {
            FromXML(aXML);
        }

        public TIndexColumn(string aName, TColumnOrder aOrder)
            : this()
        {
            Order = aOrder;
            Name = aName;
        }

        /// <summary>
        /// Copies only Order and Name, so to.DataType keeps its value. A Clone therefore has the
        /// empty DataType set by the default constructor.
        /// </summary>
        public static void Copy(TIndexColumn from, TIndexColumn to)
        {
            to.Order = from.Order;
            to.Name = from.Name;
        }

        public void Assign(TIndexColumn from)
        {
            Copy(from, this);
        }

        public TIndexColumn Clone()
        {
            TIndexColumn result = new TIndexColumn();
            Copy(this, result);
            return result;
        }

        #endregion constructor

        #region methods

        public string OrderDisplay
        {
            get
            {
                // None is shown the same as Asc. Every other order shows as "Descending".
                if (Order == TColumnOrder.None || Order == TColumnOrder.Asc)
                {
                    return "Ascending";
                }
                else
                {
                    return "Descending";
                }
            }
        }

        /// <summary>
        /// Builds a standalone document with an XML declaration. It holds one Column element whose
        /// Order attribute and text content are written through the TIndexCommon helpers, using the
        /// writer settings from TXMLOperator.InterWriteSettings.
        /// </summary>
        public string ToXML()
        {
            StringBuilder StringStream = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(StringStream, TXMLOperator.InterWriteSettings))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement("Column");
                TIndexCommon.WriteAttributeStringIfExist(writer, "Order", TIndexCommon.TColumnOrderToText(Order));
                TIndexCommon.WriteAsCDataWithHTMLEncodeIfExist(writer, Name);
                writer.WriteEndElement();
                writer.WriteEndDocument();
                writer.Close();
            }
            return StringStream.ToString();
        }

        /// <summary>
        /// Scans from the first Column node to the end of the reader. Each Column element found
        /// sets Order when its Order attribute is non-empty, and then sets Name, so with several
        /// Column elements the last one wins. If gotoNode finds no Column node, nothing changes.
        /// </summary>
        public void FromXML(System.Xml.XmlReader aXMLReader)
        {
            if (TXMLOperator.gotoNode(aXMLReader, "Column"))
            {
                do
                {
                    aXMLReader.MoveToContent();
                    if (aXMLReader.NodeType == XmlNodeType.Element && aXMLReader.Name.Equals("Column"))
                    {
                        while (aXMLReader.MoveToNextAttribute()) // Read the attributes.
                        {
                            if (aXMLReader.Name == "Order" && !string.IsNullOrEmpty(aXMLReader.Value))
                                Order = TIndexCommon.ParseTColumnOrder(aXMLReader.Value);
                        }

                        // Calling Read while positioned on an attribute moves past the element's
                        // start tag, so the reader lands on the column text that readNodeValue
                        // then takes.
                        aXMLReader.Read(); //a little hack to read the content from the next node
                        aXMLReader.MoveToContent();

                        Name = TXMLOperator.readNodeValue(aXMLReader);
                    }
                }
                while (aXMLReader.Read());
            }

            aXMLReader = null;
        }

        #endregion methods
    }
}
