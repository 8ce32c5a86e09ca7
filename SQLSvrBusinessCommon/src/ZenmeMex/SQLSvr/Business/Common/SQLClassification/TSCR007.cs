/*
 * Holds a classification rule made of one decimal size value, which the user edits through an HTML
 * link action and which round-trips to XML. ChangeValue stores the value and raises the
 * description-changed event. GetValueByHtmlLinkAction renders the display text used by DefaultName
 * and ToHtml. LoadFromXml and ToXml carry the size node beside the common and exclusion data kept
 * by TSCRule, and -1 marks the value as unset.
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
    internal class TSCR007 : TSCRule
    {
        /// <summary>
        /// Being decimal, fractional sizes such as 0.5 are kept; -1 means not chosen, and field
        /// initializers run before the base constructor, so -1 is set before the base constructor
        /// receives aXml.
        /// </summary>
        decimal FSize = -1;

        public TSCR007()
            : base( TSCRuleTypes.R007, "" )
        {

        }

        public TSCR007( string aXml )
            : base( TSCRuleTypes.R007, aXml )
        {

        }

        /// <summary>
        /// aValue must be a boxed decimal; a boxed int or double makes the cast throw, and any
        /// other action is ignored without an event.
        /// </summary>
        public override void ChangeValue( Utils.HtmlLinkActions aAction, object aValue )
        {
            switch ( aAction )
            {
                case Utils.HtmlLinkActions.SelectEstRowsAvgRowsSize:
                    FSize = (decimal)aValue;
                    // Modified is recomputed from all state: with both exclusions on, 0 gives true
                    // and -1 gives false.
                    Modified = ( !this.ExcludingDeletedSimuTempTable ) || ( !this.ExcludingInsertedSimuTempTable ) || ( FSize >= 0 );
                    FireDescChangedEvent( this );

                    break;
            }
        }

        /// <summary>
        /// Returns the raw decimal, so an unset size comes back as -1 rather than display text.
        /// </summary>
        public override object GetValue( Utils.HtmlLinkActions aAction )
        {
            switch ( aAction )
            {
                case Utils.HtmlLinkActions.SelectEstRowsAvgRowsSize:
                    return FSize;
                default:
                    return base.GetValue( aAction );
            }

        }

        public override string DefaultName
        {
            get
            {
                // Three display strings fill the template placeholders in the order size,
                // inserted, deleted.
                return String.Format( Template.DefaultName,
                                      this.GetValueByHtmlLinkAction( Utils.HtmlLinkActions.SelectEstRowsAvgRowsSize ),
                                      this.GetValueByHtmlLinkAction( Utils.HtmlLinkActions.ExcludingInserted ),
                                      this.GetValueByHtmlLinkAction( Utils.HtmlLinkActions.ExcludingDeleted ) );

            }

        }

        public override string Description
        {
            get
            {
                string lFormat = SCResources.TSCR007_DESC_FORMAT;
                // The raw field is formatted here, so an unset size shows as -1 rather than the
                // prompt text.
                return String.Format( lFormat,
                                      FSize );
            }
        }

        public override void LoadFromXml( string aXml )
        {
            using ( StringReader lStringReader = new StringReader( aXml ) )
            using ( XmlReader lRdr = XmlReader.Create( lStringReader ) )
            {
                lRdr.MoveToContent();

                // The node reached by MoveToContent is checked before the first Read, and nodes
                // that ReadCommonInfo claims are skipped.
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
                            // A value that does not parse leaves FSize at 0, which shows as a
                            // number but fails IsValid. The invariant culture is tried first, then
                            // the current one of an older save.
                            string lSize = TBaseXMLOperator.readNodeValue( lRdr );
                            if ( !decimal.TryParse( lSize, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out FSize ) )
                                decimal.TryParse( lSize, out FSize );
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
                // 0.5 passes, while 0 and -1 fail; a document with no size node leaves -1 and so
                // stays invalid.
                return FSize > 0;
            }
        }

        public override string ToXml()
        {
            StringBuilder lXmlBuilder = new StringBuilder();
            using ( XmlWriter lWriter = XmlWriter.Create( lXmlBuilder, TBaseXMLOperator.InterWriteSettings ) )
            {
                lWriter.WriteStartDocument();

                WriteRuleNameNode( lWriter );

                // The size is written with the invariant culture, so it reads back under any
                // decimal separator.
                TBaseXMLOperator.WriteNode( lWriter, cSize, FSize.ToString( System.Globalization.CultureInfo.InvariantCulture ), false );

                WriteExcludingNode( lWriter );

                lWriter.WriteEndDocument();
                lWriter.Close();
            }

            return lXmlBuilder.ToString();
        }

        public override string ToHtml()
        {
            // Link targets and display values are HTML-encoded and passed in pairs: size,
            // inserted, deleted.
            return String.Format( Template.Html,
                                TBaseXMLOperator.HtmlEncode( this.LinkActionToHrefStr( Utils.HtmlLinkActions.SelectEstRowsAvgRowsSize ) ),
                                TBaseXMLOperator.HtmlEncode( this.GetValueByHtmlLinkAction( Utils.HtmlLinkActions.SelectEstRowsAvgRowsSize ) ),
                                TBaseXMLOperator.HtmlEncode( this.LinkActionToHrefStr( Utils.HtmlLinkActions.ExcludingInserted ) ),
                                TBaseXMLOperator.HtmlEncode( this.GetValueByHtmlLinkAction( Utils.HtmlLinkActions.ExcludingInserted ) ),
                                TBaseXMLOperator.HtmlEncode( this.LinkActionToHrefStr( Utils.HtmlLinkActions.ExcludingDeleted ) ),
                                TBaseXMLOperator.HtmlEncode( this.GetValueByHtmlLinkAction( Utils.HtmlLinkActions.ExcludingDeleted ) ) );
        }

        protected override string GetValueByHtmlLinkAction( Utils.HtmlLinkActions aAction )
        {
            switch ( aAction )
            {
                case Utils.HtmlLinkActions.SelectEstRowsAvgRowsSize:
                    // -1 yields the prompt text; 2.5 is formatted with cNumFmtStr1 and 0.5 with
                    // cNumFmtStr2, so fractions below one use their own format.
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
