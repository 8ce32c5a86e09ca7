/*
 * Holds a classification rule made of an operation name and an estimated row count. The user edits
 * it through HTML link actions, and it round-trips to XML. ChangeValue stores each choice and
 * raises the description-changed event. GetValueByHtmlLinkAction turns the fields into display
 * text, showing placeholder text while a value is unset, and DefaultName and ToHtml build on it.
 * LoadFromXml and ToXml read and write the operation and size nodes beside the common and
 * exclusion data kept by TSCRule. A count of -1 and an empty operation mean unset, and IsValid
 * needs a count above zero plus an operation.
 */
using System;
using System.Text;
using ZenmeMex.Common.Foundation;
using Utils = ZenmeMex.SQLSvr.Business.Common;
using System.IO;
using System.Xml;
using System.IO.Compression;

namespace ZenmeMex.SQLSvr.Business.Common.SQLClassification
{
    internal class TSCR006 : TSCRule
    {
        /// <summary>
        /// -1 marks a row count not yet chosen; it shows as placeholder text, and IsValid rejects
        /// it along with 0. Field initializers run before the base constructor, so -1 and the empty
        /// operation are already set when the base constructor receives aXml.
        /// </summary>
        int FSize = -1;
        /// <summary>
        /// An empty string means no operation chosen; it displays as placeholder text and fails
        /// IsValid.
        /// </summary>
        string FOperation = "";

        public TSCR006()
            : base( TSCRuleTypes.R006, "" )
        {

        }

        public TSCR006( string aXml )
            : base( TSCRuleTypes.R006, aXml )
        {

        }

        /// <summary>
        /// aValue must be a boxed int for SelectEstRows and a string for SelectOperation, or the
        /// cast throws; any other action is ignored and raises no event.
        /// </summary>
        public override void ChangeValue( Utils.HtmlLinkActions aAction, object aValue )
        {
            switch ( aAction )
            {
                case Utils.HtmlLinkActions.SelectEstRows:
                    FSize = (int)aValue;
                    // Modified is recomputed from the whole state, not only the changed field:
                    // with both exclusions on and no operation, setting 0 gives true (0 >= 0)
                    // while setting -1 gives false.
                    Modified = ( !this.ExcludingDeletedSimuTempTable ) || ( !this.ExcludingInsertedSimuTempTable ) || ( FSize >= 0 ) || ( FOperation != "" ); 
                    FireDescChangedEvent( this );

                    break;
               case Utils.HtmlLinkActions.SelectOperation:
                    FOperation = (string)aValue;
                    Modified = ( !this.ExcludingDeletedSimuTempTable ) || ( !this.ExcludingInsertedSimuTempTable ) || ( FSize >= 0 ) || ( FOperation != "" );
                    FireDescChangedEvent( this );
                    break;
            }
        }

        /// <summary>
        /// Returns the raw fields, so an unset count comes back as -1, unlike the display text from
        /// GetValueByHtmlLinkAction.
        /// </summary>
        public override object GetValue( Utils.HtmlLinkActions aAction )
        {
            switch ( aAction )
            {
                case Utils.HtmlLinkActions.SelectEstRows:
                    return FSize;
                case Utils.HtmlLinkActions.SelectOperation:
                    return FOperation;
                default:
                    return base.GetValue( aAction );
            }

        }

        public override string DefaultName
        {
            get
            {
                // The four display strings fill the template placeholders in the order operation,
                // row count, inserted, deleted.
                return String.Format( Template.DefaultName,
                                      this.GetValueByHtmlLinkAction( Utils.HtmlLinkActions.SelectOperation ),
                                      this.GetValueByHtmlLinkAction( Utils.HtmlLinkActions.SelectEstRows ),
                                      this.GetValueByHtmlLinkAction( Utils.HtmlLinkActions.ExcludingInserted ),
                                      this.GetValueByHtmlLinkAction( Utils.HtmlLinkActions.ExcludingDeleted ) );

            }

        }

        public override string Description
        {
            get
            {
                string lFormat = SCResources.TSCR006_DESC_FORMAT;
                // Passes the raw fields, so an unset count goes in as -1 rather than the
                // placeholder text that DefaultName and ToHtml use.
                return String.Format( lFormat,
                                      FOperation,
                                      FSize );
            }
        }

        public override void LoadFromXml( string aXml )
        {
            using ( StringReader lStringReader = new StringReader( aXml ) )
            using ( XmlReader lRdr = XmlReader.Create( lStringReader ) )
            {
                lRdr.MoveToContent();

                // The do-while checks the node MoveToContent lands on before the first Read, so
                // the root element is examined too; nodes that ReadCommonInfo claims are skipped.
                do
                {
                    if ( ReadCommonInfo( lRdr ) )
                    {
                        continue;
                    }

                    if ( lRdr.NodeType != XmlNodeType.Element )
                    {
                        continue;
                    }

                    switch ( lRdr.Name )
                    {
                        case cSize:
                            // A value that does not parse sets FSize to 0, while a document with
                            // no size node leaves it at -1.
                            int.TryParse( TBaseXMLOperator.readNodeValue( lRdr ), out FSize );
                            break;
                        case cOperation:
                            FOperation = TBaseXMLOperator.readNodeValue( lRdr );
                            break;
                    }
                }
                while ( lRdr.Read() );
            }
        }

        public override bool IsValid
        {
            get
            {
                return ( FSize > 0 ) && ( FOperation != "" );
            }
        }

        public override string ToXml()
        {
            StringBuilder lXmlBuilder = new StringBuilder();
            using ( XmlWriter lWriter = XmlWriter.Create( lXmlBuilder, TBaseXMLOperator.InterWriteSettings ) )
            {
                lWriter.WriteStartDocument();

                WriteRuleNameNode( lWriter );

                // Operation and size are written after the rule name and before the exclusion
                // node, and LoadFromXml matches them back by element name.
                TBaseXMLOperator.WriteNode( lWriter, cOperation, FOperation, false );
                TBaseXMLOperator.WriteNode( lWriter, cSize, FSize.ToString(), false );

                WriteExcludingNode( lWriter );

                lWriter.WriteEndDocument();
                lWriter.Close();
            }

            return lXmlBuilder.ToString();
        }

        public override string ToHtml()
        {
            // Each link target and its display value are HTML-encoded and passed in pairs:
            // operation, row count, inserted, deleted.
            return String.Format( Template.Html,
                                TBaseXMLOperator.HtmlEncode( this.LinkActionToHrefStr( Utils.HtmlLinkActions.SelectOperation ) ),
                                TBaseXMLOperator.HtmlEncode( this.GetValueByHtmlLinkAction( Utils.HtmlLinkActions.SelectOperation ) ),
                                TBaseXMLOperator.HtmlEncode( this.LinkActionToHrefStr( Utils.HtmlLinkActions.SelectEstRows ) ),
                                TBaseXMLOperator.HtmlEncode( this.GetValueByHtmlLinkAction( Utils.HtmlLinkActions.SelectEstRows ) ),
                                TBaseXMLOperator.HtmlEncode( this.LinkActionToHrefStr( Utils.HtmlLinkActions.ExcludingInserted ) ),
                                TBaseXMLOperator.HtmlEncode( this.GetValueByHtmlLinkAction( Utils.HtmlLinkActions.ExcludingInserted ) ),
                                TBaseXMLOperator.HtmlEncode( this.LinkActionToHrefStr( Utils.HtmlLinkActions.ExcludingDeleted ) ),
                                TBaseXMLOperator.HtmlEncode( this.GetValueByHtmlLinkAction( Utils.HtmlLinkActions.ExcludingDeleted ) ) );
        }

        protected override string GetValueByHtmlLinkAction( Utils.HtmlLinkActions aAction )
        {
            switch ( aAction )
            {
                case Utils.HtmlLinkActions.SelectOperation:
                    if ( FOperation == "" )
                        return cSelectOperation;
                    else
                        return FOperation;
                case Utils.HtmlLinkActions.SelectEstRows:
                    // -1 yields the prompt text; 1500 is formatted with cNumFmtStr1 and 0 with
                    // cNumFmtStr2, so counts below one use a separate format.
                    if ( FSize == -1 )
                        return cSelectCount;
                    else
                    {
                        if ( FSize >= 1 )
                            return FSize.ToString( cNumFmtStr1 );
                        else
                            return FSize.ToString( cNumFmtStr2 );

                    }
                default:
                    return base.GetValueByHtmlLinkAction( aAction );
            }
        }
    }
}
