/*
 * Holds a classification rule made of one integer row count, selected through the
 * NestedLoopsEstRows link action and round-tripped to XML. ChangeValue stores the count and raises
 * the description-changed event. GetValueByHtmlLinkAction renders it for DefaultName and ToHtml.
 * LoadFromXml and ToXml carry the size node beside the common and exclusion data kept by TSCRule,
 * and -1 marks the count as unset.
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
    internal class TSCR008 : TSCRule
    {
        /// <summary>
        /// -1 means no count chosen and shows as the prompt text; field initializers run before the
        /// base constructor, so the value is set before the base constructor receives aXml.
        /// </summary>
        int FSize = -1;
        
        public TSCR008()
            : base( TSCRuleTypes.R008, "" )
        { }
        
        public TSCR008( string aXml )
            : base( TSCRuleTypes.R008, aXml )
        { }

        /// <summary>
        /// aValue must be a boxed int or the cast throws; any other action is ignored and raises no
        /// event.
        /// </summary>
        public override void ChangeValue( Utils.HtmlLinkActions aAction, object aValue )
        {
            switch ( aAction )
            {
                case Utils.HtmlLinkActions.NestedLoopsEstRows:
                    FSize = (int)aValue;
                    // Modified is recomputed from all state: with both exclusions on, setting 0
                    // gives true (0 >= 0) and -1 gives false.
                    Modified = ( !this.ExcludingDeletedSimuTempTable ) || ( !this.ExcludingInsertedSimuTempTable ) || ( FSize >= 0 );
                    FireDescChangedEvent( this );

                    break;
            }
        }

        /// <summary>
        /// Returns the raw int, so an unset count is -1 here rather than display text.
        /// </summary>
        public override object GetValue( Utils.HtmlLinkActions aAction )
        {
            switch ( aAction )
            {
                case Utils.HtmlLinkActions.NestedLoopsEstRows:
                    return FSize;
                default:
                    return base.GetValue( aAction );
            }

        }

        public override string DefaultName
        {
            get
            {
                // Three display strings fill the template placeholders in the order count,
                // inserted, deleted.
                return String.Format( Template.DefaultName,
                                      this.GetValueByHtmlLinkAction( Utils.HtmlLinkActions.NestedLoopsEstRows ),
                                      this.GetValueByHtmlLinkAction( Utils.HtmlLinkActions.ExcludingInserted ),
                                      this.GetValueByHtmlLinkAction( Utils.HtmlLinkActions.ExcludingDeleted ) );
            }
        }

        public override string Description
        {
            get
            {
                string lFormat = SCResources.TSCR008_DESC_FORMAT;
                // The raw field is formatted, so an unset count appears as -1 instead of the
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

                // The node MoveToContent lands on is checked before the first Read; nodes that
                // ReadCommonInfo claims are skipped.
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
                            // A value that does not parse sets FSize to 0, which IsValid rejects;
                            // a missing size node leaves -1.
                            int.TryParse( TBaseXMLOperator.readNodeValue( lRdr ), out FSize );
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
                // Both 0 and the unset -1 fail, so only a count of one or more makes the rule
                // valid.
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

                // The count is written between the rule name and the exclusion node, and
                // LoadFromXml finds it again by element name.
                TBaseXMLOperator.WriteNode( lWriter, cSize, FSize.ToString(), false );

                WriteExcludingNode( lWriter );

                lWriter.WriteEndDocument();
                lWriter.Close();
            }

            return lXmlBuilder.ToString();
        }

        public override string ToHtml()
        {
            // Link targets and display values are HTML-encoded and passed in pairs: count,
            // inserted, deleted.
            return String.Format( Template.Html,
                                TBaseXMLOperator.HtmlEncode( this.LinkActionToHrefStr( Utils.HtmlLinkActions.NestedLoopsEstRows ) ),
                                TBaseXMLOperator.HtmlEncode( this.GetValueByHtmlLinkAction( Utils.HtmlLinkActions.NestedLoopsEstRows ) ),
                                TBaseXMLOperator.HtmlEncode( this.LinkActionToHrefStr( Utils.HtmlLinkActions.ExcludingInserted ) ),
                                TBaseXMLOperator.HtmlEncode( this.GetValueByHtmlLinkAction( Utils.HtmlLinkActions.ExcludingInserted ) ),
                                TBaseXMLOperator.HtmlEncode( this.LinkActionToHrefStr( Utils.HtmlLinkActions.ExcludingDeleted ) ),
                                TBaseXMLOperator.HtmlEncode( this.GetValueByHtmlLinkAction( Utils.HtmlLinkActions.ExcludingDeleted ) ) );
        }

        protected override string GetValueByHtmlLinkAction( Utils.HtmlLinkActions aAction )
        {
            switch ( aAction )
            {
                case Utils.HtmlLinkActions.NestedLoopsEstRows:
                    if ( FSize == -1 )
                        return cSelectCount;
                    else
                    {
                        // -1 yields the prompt text; 200 is formatted with cNumFmtStr1 and 0 with
                        // cNumFmtStr2.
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
