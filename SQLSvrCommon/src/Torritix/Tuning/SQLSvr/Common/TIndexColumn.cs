/*
 * Models one column of an index: its name, a sort order and a data type string. The static Copy is
 * shared by Assign and Clone to move values between columns. ToXML and FromXML convert the column
 * to and from a Column element, where an Order attribute holds the order and the element content
 * holds the name. OrderDisplay turns the order into a label for display.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml;
using System.Diagnostics;
using Torritix.Tuning.Common;

namespace Torritix.Tuning.SQLSvr.Common
{
    [DebuggerDisplay("TIndexColumn: {Name} {Order}")]
    public class TIndexColumn
    {
        private TColumnOrder FOrder;
        private string FName;
        private string FDataType;

        /// <summary>
        /// The getters return empty strings rather than null until a caller assigns other values,
        /// and the order starts as None.
        /// </summary>
        public TIndexColumn()
        {
            Order = TColumnOrder.None;
            Name = "";
            DataType = "";
        }
        /// <summary>
        /// The parameterless constructor sets the defaults first, then FromXML overwrites whatever
        /// the reader supplies; anything absent from the XML keeps its default.
        /// </summary>
        public TIndexColumn(XmlReader aXML) : this() { FromXML(aXML); }

        public TIndexColumn(string aName, TColumnOrder aOrder)
            : this()
        {
            Order = aOrder;
            Name = aName;
        }
        /// <summary>
        /// Copies only Order and Name; the target keeps its own DataType, so a Clone always comes
        /// back with an empty DataType.
        /// </summary>
        static public void Copy(TIndexColumn from, TIndexColumn to)
        {
            to.Order = from.Order;
            to.Name = from.Name;
        }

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
        /// <summary>
        /// Column name
        /// </summary>
        public string Name
        {
            get { return FName; }
            set { FName = value; }
        }
        /// <summary>
        /// Exchange information with specified column.
        /// </summary>
        /// <param name="from">Specified column in which to get information.</param>
        public void Assign(TIndexColumn from)
        {
            TIndexColumn.Copy(from, this);
        }

        /// <summary>
        /// Clone TIndexColumn
        /// </summary>
        /// <returns>TIndexColumn Object</returns>
        public TIndexColumn Clone()
        {
            TIndexColumn TmpColumn = new TIndexColumn();
            TIndexColumn.Copy(this, TmpColumn);
            return TmpColumn;
        }

        /// <summary>
        /// Returns asc or desc.
        /// </summary>
        public string OrderDisplay
        {
            get
            {
                // None is shown as Ascending too, so any order other than None and Asc is labelled
                // Descending.
                if ((this.Order == TColumnOrder.None) || this.Order == TColumnOrder.Asc)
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
        /// Write XML
        /// </summary>
        /// <returns>The column as XML text</returns>
        public string ToXML()
        {
            StringBuilder StrBld = new StringBuilder();
            using (XmlWriter Writer = XmlWriter.Create(StrBld, Torritix.Tuning.Common.TXMLOperator.InterWriteSettings))
            {
                Writer.WriteStartDocument();
                Writer.WriteStartElement("Column");
                // The Order attribute is written before the name content because XmlWriter needs
                // attributes before any element content.
                TIndexCommon.WriteAttributeStringIfExist(Writer, "Order", TIndexCommon.TColumnOrderToText(Order));
                TIndexCommon.WriteAsCDataWithHTMLEncodeIfExist(Writer, Name);
                Writer.WriteEndElement();
                Writer.WriteEndDocument();
                Writer.Close();
            }
            // StrBld is read only after the using block ends, once the writer has been closed and
            // its output is in the builder.
            return StrBld.ToString();
        }


        /// <summary>
        /// Read columns' information from xml.
        /// </summary>
        public void FromXML(XmlReader aXMLReader)
        {
            // If gotoNode returns false the loop is skipped and the column keeps its current
            // values.
            if (Torritix.Tuning.Common.TXMLOperator.gotoNode(aXMLReader, "Column"))
            {

                // The loop runs until the reader reaches the end of its input, so each later
                // Column element it meets overwrites Order and Name, and the last one read wins.
                do
                {
                    aXMLReader.MoveToContent();
                    if ((aXMLReader.NodeType == XmlNodeType.Element) && (aXMLReader.Name.Equals("Column")))
                    {
                        // Walks every attribute; only a non-empty Order attribute is parsed, so a
                        // missing or empty one leaves the previous order in place.
                        while (aXMLReader.MoveToNextAttribute())
                        {
                            if ((aXMLReader.Name == "Order") && (!string.IsNullOrEmpty(aXMLReader.Value)))
                            {
                                Order = TIndexCommon.ParseTColumnOrder(aXMLReader.Value);
                            }
                        }

                        // Steps off the attributes and the start tag onto the content so that
                        // readNodeValue reads the column name.
                        aXMLReader.Read();
                        aXMLReader.MoveToContent();
                        Name = Torritix.Tuning.Common.TXMLOperator.readNodeValue(aXMLReader);
                    }

                } while (aXMLReader.Read());
            }

            aXMLReader = null;
        }
    }
}
