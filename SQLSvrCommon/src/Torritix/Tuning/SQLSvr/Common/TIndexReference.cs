/*
 * Identifies an index object by ID together with a file group. Equality and hash code use only the
 * ID, so references that differ only in file group count as equal in sets and dictionaries.
 */
using System;

using Torritix.Tuning.Common;
using System.Xml;

namespace Torritix.Tuning.SQLSvr.Common
{
    public class TIndexReference : object
    {
        public int ID;

        public string FileGroup;

        public override bool Equals(object obj)
        {
            TIndexReference dTemp = obj as TIndexReference;
            if (dTemp == null)
                return false;
            return (dTemp.ID == this.ID);
        }

        // override object.GetHashCode
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }

        public TIndexReference(int aID, string aFileGroup)
        {
            ID = aID;
            FileGroup = aFileGroup;
        }

        /// <summary>
        /// Only the id attribute is read, so FileGroup stays null. A missing or non-numeric id
        /// gives ID 0, because TryParse outputs 0 when it fails.
        /// </summary>
        public TIndexReference(XmlReader _Reader)
        {
            if (Torritix.Tuning.Common.TXMLOperator.gotoNode(_Reader, "IndexObj"))
            {
                _Reader.MoveToAttribute("id");
                int intID;
                Int32.TryParse(_Reader.Value, out intID);
                ID = intID;
            }
        }

        public TIndexReference Clone()
        {
            return new TIndexReference(ID, FileGroup);
        }

        /// <summary>
        /// Writes only the id, so the file group is not carried through a write and a later read.
        /// </summary>
        public void ToXML(XmlWriter _Writer)
        {
            _Writer.WriteStartElement("IndexObj");
            _Writer.WriteAttributeString("id", ID.ToString());
            _Writer.WriteEndElement();
        }
    }
}
