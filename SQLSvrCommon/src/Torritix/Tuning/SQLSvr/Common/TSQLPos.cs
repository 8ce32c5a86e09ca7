/*
 * Keeps four integer position values (offset, length, line and column) and converts them to and
 * from a small XML element named SQLPos. Each value starts at -1, which marks it as unset. ToXML
 * writes only the values that are set. FillDataFromXML scans the child elements under SQLPos and
 * parses the four known names back into the fields. Whatever XML is passed to the string
 * constructor or to FillDataFromXML is remembered as OrgXML.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using Torritix.Tuning.Common;

namespace Torritix.Tuning.SQLSvr.Common
{
    public class TSQLPos
    {
        private const string cTagSQLPos = "SQLPos";
        private const string cTagOffset = "Offset";
        private const string cTagLength = "Length";
        private const string cTagLine = "Line";
        private const string cTagColumn = "Column";

        private string FOrgXML;
        /// <summary>
        /// The four position fields share -1 as their unset marker, and ToXML compares against that
        /// exact value.
        /// </summary>
        private int FOffset;
        private int FLength;
        private int FLine;
        private int FColumn;

        /// <summary>
        /// Chaining to the parameterless constructor first sets every field to -1, so any element
        /// missing from aXML stays unset.
        /// </summary>
        public TSQLPos(string aXML)
            : this()
        {
            FOrgXML = aXML;
            FillDataFromXML(aXML);
        }

        public TSQLPos()
        {
            FOrgXML = null;
            FOffset = -1;
            FLength = -1;
            FLine = -1;
            FColumn = -1;
        }

        public string TagSQLPos
        {
            get
            {
                return cTagSQLPos;
            }
        }

        public string OrgXML
        {
            get
            {
                return FOrgXML;
            }
        }

        public int Offset
        {
            get
            {
                return FOffset;
            }
        }

        public int Length
        {
            get
            {
                return FLength;
            }
        }

        public int Line
        {
            get
            {
                return FLine;
            }
        }

        public int Column
        {
            get
            {
                return FColumn;
            }
        }

        public string ToXML()
        {
            StringBuilder Result = new StringBuilder();

            using (XmlWriter writer = XmlWriter.Create(Result, TXMLOperator.InterWriteSettings))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement(cTagSQLPos);

                // Example: with Offset 10 and the rest -1, the output holds an SQLPos element
                // containing only an Offset child.
                if (FOffset != -1)
                {
                    TXMLOperator.WriteNode(writer, cTagOffset, FOffset.ToString(), false);
                }

                if (FLength != -1)
                {
                    TXMLOperator.WriteNode(writer, cTagLength, FLength.ToString(), false);
                }

                if (FLine != -1)
                {
                    TXMLOperator.WriteNode(writer, cTagLine, FLine.ToString(), false);
                }

                if (FColumn != -1)
                {
                    TXMLOperator.WriteNode(writer, cTagColumn, FColumn.ToString(), false);
                }

                writer.WriteEndDocument();
                // The writer is closed before Result is read, so all buffered output has reached
                // the StringBuilder.
                writer.Close();
            }

            return Result.ToString();
        }

        /// <summary>
        /// aXML should be a SQLPos(xml) text.
        /// </summary>
        public void FillDataFromXML(string aXML)
        {
            using (StringReader strReader = new StringReader(aXML))
            {
                using (XmlReader xmlReader = XmlReader.Create(strReader))
                {
                    // OrgXML is replaced even when no SQLPos node is found, while the numeric
                    // fields then keep whatever values they already had.
                    FOrgXML = aXML;

                    if (TXMLOperator.gotoNode(xmlReader, cTagSQLPos))
                    {
                        do
                        {
                            // MoveToContent skips whitespace and other non-content nodes, so the
                            // element test below sees the next real element.
                            xmlReader.MoveToContent();

                            if (xmlReader.NodeType == XmlNodeType.Element)
                            {
                                switch (xmlReader.Name)
                                {
                                    case cTagOffset:
                                        // When parsing fails, TryParse stores 0 in the field, so a
                                        // non-numeric value gives 0 rather than the unset -1.
                                        Int32.TryParse(TXMLOperator.readNodeValue(xmlReader), out FOffset);
                                        break;
                                    case cTagLength:
                                        Int32.TryParse(TXMLOperator.readNodeValue(xmlReader), out FLength);
                                        break;
                                    case cTagLine:
                                        Int32.TryParse(TXMLOperator.readNodeValue(xmlReader), out FLine);
                                        break;
                                    case cTagColumn:
                                        Int32.TryParse(TXMLOperator.readNodeValue(xmlReader), out FColumn);
                                        break;
                                    // Element names other than the four known ones are ignored.
                                    default:
                                        break;
                                }
                            }
                        } while (xmlReader.Read());
                    }
                }
            }
        }
        
    }
}
