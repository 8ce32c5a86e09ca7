/*
 * Defines a reference that points to an index object by numeric ID and file group, and a base
 * record of common index attributes. References compare and hash by ID alone. They are written to
 * and read from an IndexObj element that carries only the id attribute.
 */
using System;
using ZenmeMex.Common;
using ZenmeMex.SQLSvr.Business.Common;

namespace ZenmeMex.SQLSvr.Common
{
    /// <summary>
    /// Used in Reference control to point to an object
    /// </summary>
    public class TIndexReference
    {
        #region fields

        public int ID;
        public string FileGroup;

        #endregion fields

        /// <summary>
        /// Two references with the same ID are equal even when their FileGroup differs. GetHashCode
        /// uses the same key, so hashed collections agree with Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as TIndexReference;

            if (other == null)
                return false;

            return other.ID == ID;
        }

        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }

        #region constructor

        public TIndexReference(int aID, string aFileGroup)
        {
            ID = aID;
            FileGroup = aFileGroup;
        }

        /// <summary>
        /// FileGroup is not read here and stays null. ID ends up 0 if no IndexObj node is found, or
        /// if the id attribute is missing or not a valid integer, because TryParse then yields 0.
        /// </summary>
        public TIndexReference(System.Xml.XmlReader _Reader)
        {
            if (TXMLOperator.gotoNode(_Reader, "IndexObj"))
            {
                _Reader.MoveToAttribute("id");
                int _ID;
                int.TryParse(_Reader.Value, out _ID);
                ID = _ID;
            }
        }

        #endregion constructor

        #region methods

        public TIndexReference Clone()
        {
            return new TIndexReference(ID, FileGroup);
        }

        /// <summary>
        /// Writes only the id, so FileGroup does not survive a round trip through ToXML and the
        /// reader constructor.
        /// </summary>
        public void ToXML(System.Xml.XmlWriter _Writer)
        {
            _Writer.WriteStartElement("IndexObj");
            _Writer.WriteAttributeString("id", ID.ToString());
            _Writer.WriteEndElement();
        }

        #endregion methods


    }

    public class TBaseIndexObject
    {
        #region "Constructors"

        /// <summary>
        /// A new object starts with ID -1, a nonclustered type and an empty name, and is neither
        /// unique nor virtual.
        /// </summary>
        public TBaseIndexObject()
        {
            FID = -1;
            FType = TIndexType.Nonclustered;
            FName = string.Empty;
            FUnique = false;
            FVitualIndex = false;
        }

        #endregion "Constructors"

        #region properties

        public int ID
        {
            get { return FID; }
            set { FID = value; }
        }

        public TIndexType Type
        {
            get { return FType; }
            set { FType = value; }
        }

        public string Name
        {
            get { return FName; }
            set { FName = value; }
        }

        public bool Unique
        {
            get { return FUnique; }
            set { FUnique = value; }
        }


        /// <summary>
        /// Фэйковый индекс, предлагаемый сервером
        /// </summary>
        public bool VirtualIndex
        {
            get { return FVitualIndex; }
            set { FVitualIndex = value; }
        }
        #endregion properties


        #region fields

        private int FID;
        private string FName;
        private TIndexType FType;
        private bool FUnique;
        private bool FVitualIndex;

        #endregion fields
    }
}
