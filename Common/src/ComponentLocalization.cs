/*
 * Replaces the UI strings of two third-party control suites with the application's own texts from
 * rcThirdPartyComponentInternal. InitBeforeSetUICulture wraps the current DevExpress localizer in
 * six areas with a subclass. Each subclass answers selected string ids from those resources and
 * passes every other id to the localizer it wrapped. It then records which text the print-preview
 * localizer returned for a fixed list of ids. InitAfterSetUICulture passes docking-window strings
 * to SR once. ConsistentLocalizePreviewBar later uses the recorded text-to-id table to find
 * preview bars and bar items whose design-time text matches a known id, and rewrites that text
 * through the active preview localizer, so InitBeforeSetUICulture must have run first.
 */
using ActiproSoftware.Products.Docking;
using DevExpress.Utils.Localization;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Localization;
using DevExpress.XtraCharts;
using DevExpress.XtraCharts.Localization;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraPrinting.Localization;
using DevExpress.XtraTreeList.Localization;
using ZenmeMex.Common.Foundation;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

namespace ZenmeMex.Common
{
	/// <summary>
	/// Holds the static entry points and the wrapper localizers. The only shared state is
	/// ExistingPreviewEngToID: LocalizeDevExpress fills it and ConsistentLocalizePreviewBar reads
	/// it.
	/// </summary>
	public static class ComponentLocalization
	{
	
		/// <summary>
		/// Must run before the UI culture is set. Besides installing the wrappers, it records the
		/// preview texts returned under the culture in effect at this moment, and
		/// ConsistentLocalizePreviewBar later compares design-time en-US texts against that record.
		/// A second call wraps the existing wrappers again and overwrites table entries instead of
		/// failing. Ids are still answered first by the outermost wrapper.
		/// </summary>
		public static void InitBeforeSetUICulture()
		{
			LocalizeDevExpress();
		}


		/// <summary>
		/// Runs after the UI culture is set. Each SR string is passed as a plain string value at
		/// this moment, so it keeps the text the resources return now. A later culture change does
		/// not reach the docking strings unless this method is called again.
		/// </summary>
		public static void InitAfterSetUICulture()
		{
			LocalizeActipro();
		}

		/// <summary>
		/// Rewrites the texts of preview bars and the captions and hints of bar items on a control
		/// that is already built. Each element is identified by the English text it was designed
		/// with: the "&lt;name&gt;.Text", "&lt;name&gt;.Caption" or "&lt;name&gt;.Hint" entry in
		/// the control type's resources for en-US, or else its current text. If that text is a key
		/// of ExistingPreviewEngToID, the element gets the text the active preview localizer
		/// returns for the matching id now. Elements with no match keep their text. If the table is
		/// still empty because InitBeforeSetUICulture has not run, nothing changes.
		/// </summary>
		public static void ConsistentLocalizePreviewBar(Control control, DevExpress.XtraPrinting.Preview.PrintBarManager pbm)
		{
		//Bridging DevExpress's localization inconsistency bug.
			var rm = new ComponentResourceManager(control.GetType());
			// The lookup is fixed to en-US so that the key is the design-time English text
			// whatever the current UI culture is. Under the current culture the resource manager
			// could return an already translated text, which would not be a key in the table.
			var neutralCulture = new System.Globalization.CultureInfo("en-US");
			// Loops over each field that ReflectionUtil.GetDeclaredFieldsByType reports for the
			// PreviewBar type. The field name serves as the resource key prefix, following the
			// designer convention "fieldName.Text".
			foreach (FieldInfo fi in ReflectionUtil.GetDeclaredFieldsByType(null, control, typeof(DevExpress.XtraPrinting.Preview.PreviewBar)))
			{
				DevExpress.XtraPrinting.Preview.PreviewBar pb = fi.GetValue(control) as DevExpress.XtraPrinting.Preview.PreviewBar;
				DevExpress.XtraPrinting.Localization.PreviewStringId id;
				// The ?? reads pb.Text only when the resource manager has no entry for that key,
				// for example for a bar whose text was not stored in the control's resources.
				var previewBarEng = rm.GetString(String.Format("{0}.Text", fi.Name), neutralCulture)??pb.Text;
				// Example: if the English text equals the string recorded for MenuItem_View, Text
				// becomes PreviewLocalizer.Active.GetLocalizedString(MenuItem_View). That call is
				// evaluated now, so it reflects the wrapper and the culture in effect at this
				// call.
				if (ExistingPreviewEngToID.TryGetValue(previewBarEng, out id))
					pb.Text = PreviewLocalizer.Active.GetLocalizedString(id);
			}
			// Items of the bar manager are matched the same way, keyed by BarItem.Name. When the
			// control's resources have no entry for an item, its current caption or hint is used
			// as the English text.
			foreach (BarItem i in pbm.Items)
			{
				DevExpress.XtraPrinting.Localization.PreviewStringId id;
				var captionEng = rm.GetString(String.Format("{0}.Caption", i.Name), neutralCulture)?? i.Caption;
				var hintEng = rm.GetString(String.Format("{0}.Hint", i.Name), neutralCulture)??i.Hint;
				// Caption and hint are checked independently, so an item may have one of them
				// rewritten and the other left as it was.
				if (ExistingPreviewEngToID.TryGetValue(captionEng, out id))
					i.Caption = PreviewLocalizer.Active.GetLocalizedString(id);
				if (ExistingPreviewEngToID.TryGetValue(hintEng, out id))
					i.Hint = PreviewLocalizer.Active.GetLocalizedString(id);
			}

		}

		/// <summary>
		/// Fills the docking library's string table through SR.SetCustomString, one key per call.
		/// Some resource values serve two keys: Actipro_Dock_AutoHide and Actipro_Dock_Close each
		/// supply both a command text and a menu item.
		/// </summary>
		private static void LocalizeActipro()
		{
			// The delegate only shortens the repeated calls; each call still goes directly to
			// SR.SetCustomString with a key and a value.
			Action<string, string> setCustomString = SR.SetCustomString;
			setCustomString("Dock_Command_ActiveFiles_Text", rcThirdPartyComponentInternal.Actipro_Dock_ActiveFiles);
			setCustomString("Dock_Command_AutoHide_Text", rcThirdPartyComponentInternal.Actipro_Dock_AutoHide);
			setCustomString("Dock_Command_Close_Text", rcThirdPartyComponentInternal.Actipro_Dock_Close);
			setCustomString("Dock_Command_Options_Text", rcThirdPartyComponentInternal.Actipro_Dock_Options);
			setCustomString("Dock_MenuItem_AutoHide", rcThirdPartyComponentInternal.Actipro_Dock_AutoHide);
			setCustomString("Dock_MenuItem_Cancel", rcThirdPartyComponentInternal.Actipro_Dock_Cancel);
			setCustomString("Dock_MenuItem_Close", rcThirdPartyComponentInternal.Actipro_Dock_Close);
			setCustomString("Dock_MenuItem_Dockable", rcThirdPartyComponentInternal.Actipro_Dock_Dockable);
			setCustomString("Dock_MenuItem_Floating", rcThirdPartyComponentInternal.Actipro_Dock_Floating);
			setCustomString("Dock_MenuItem_Hide", rcThirdPartyComponentInternal.Actipro_Dock_Hide);
			// The MoveTo...TabbedMdiContainer and New...TabbedMdiContainer keys take the resources
			// named for tab groups.
			setCustomString("Dock_MenuItem_MoveToNextTabbedMdiContainer", rcThirdPartyComponentInternal.Actipro_Dock_MoveToNextTabGroup);
			setCustomString("Dock_MenuItem_MoveToPreviousTabbedMdiContainer", rcThirdPartyComponentInternal.Actipro_Dock_MoveToPreviousTabGroup);
			setCustomString("Dock_MenuItem_NewHorizontalTabbedMdiContainer", rcThirdPartyComponentInternal.Actipro_Dock_NewHorizontalTabGroup);
			setCustomString("Dock_MenuItem_NewVerticalTabbedMdiContainer", rcThirdPartyComponentInternal.Actipro_Dock_NewVerticalTabGroup);
			setCustomString("Dock_MenuItem_TabbedDocument", rcThirdPartyComponentInternal.Actipro_Dock_TabbedDocument);
			// The two NextWindowNavForm keys take their own resources, separate from the Dock_
			// command and menu texts above.
			setCustomString("NextWindowNavForm_ActiveFiles", rcThirdPartyComponentInternal.Actipro_NextWindowNavForm_ActiveFiles);
			setCustomString("NextWindowNavForm_ActiveToolWindows", rcThirdPartyComponentInternal.Actipro_NextWindowNavForm_ActiveToolWindows);
		}

		/// <summary>
		/// Installs six wrappers. Each is built around the localizer that was active before, so ids
		/// a wrapper does not override still resolve through the previous localizer. The preview
		/// wrapper is installed first and the table is built afterwards, because the table is
		/// filled from PreviewLocalizer.Active.
		/// </summary>
		private static void LocalizeDevExpress()
		{
			
			// The right-hand side reads the old Active before the assignment, so each wrapper
			// receives the previous localizer and not itself.
			Localizer.Active = new DevExpressLocalizer(Localizer.Active);
			BarLocalizer.Active = new DevExpressBarLocalizer(BarLocalizer.Active);
			ChartLocalizer.Active = new DevExpressChartLocalizer(ChartLocalizer.Active);
			GridLocalizer.Active = new DevExpressGridLocalizer(GridLocalizer.Active);
			TreeListLocalizer.Active = new DevExpressTreeListLocalizer(TreeListLocalizer.Active);

			PreviewLocalizer.Active = new DevExpressPreviewLocalizer(PreviewLocalizer.Active);
			// Because the new wrapper is passed in, keys for ids it overrides, such as
			// MenuItem_PageSetup or MenuItem_PdfDocument, come from rcThirdPartyComponentInternal
			// rather than the wrapped localizer's defaults.
			InitExistingEnglishMappingPreview(PreviewLocalizer.Active);
		}

		

		/// <summary>
		/// Separator used to join the sixteen FilterOutlookDateText labels into one string.
		/// </summary>
		private static string pipe = "|";

		/// <summary>
		/// Maps a preview text, as it was returned when InitBeforeSetUICulture ran, to its
		/// PreviewStringId. It stays empty until LocalizeDevExpress has run. It is only ever added
		/// to, never cleared.
		/// </summary>
		private static Dictionary<string, PreviewStringId> ExistingPreviewEngToID = new Dictionary<string, PreviewStringId>();
		/// <summary>
		/// Fills ExistingPreviewEngToID by asking the given localizer for the text of each id in a
		/// fixed list and storing the pair text → id.
		/// </summary>
		private static void InitExistingEnglishMappingPreview(XtraLocalizer<PreviewStringId> localizer)
		{
			// Ids that preview bars, menus, tooltips and status bar items can show. An id that is
			// not listed here is never rewritten by ConsistentLocalizePreviewBar. TB_TTip_Search
			// appears twice; the second pass only overwrites the same entry.
			List<PreviewStringId> c = new List<PreviewStringId>{
				PreviewStringId.MenuItem_BackgrColor,
				PreviewStringId.MenuItem_Background,
				PreviewStringId.MenuItem_CsvDocument,
				PreviewStringId.MenuItem_Exit,
				PreviewStringId.MenuItem_Export,
				PreviewStringId.MenuItem_File,
				PreviewStringId.MenuItem_GraphicDocument,
				PreviewStringId.MenuItem_HtmDocument,
				PreviewStringId.MenuItem_MhtDocument,
				PreviewStringId.MenuItem_PageLayout,
				PreviewStringId.MenuItem_PageSetup,
				PreviewStringId.MenuItem_PdfDocument,
				PreviewStringId.MenuItem_Print,
				PreviewStringId.MenuItem_PrintDirect,
				PreviewStringId.MenuItem_RtfDocument,
				PreviewStringId.MenuItem_Send,
				PreviewStringId.MenuItem_TxtDocument,
				PreviewStringId.MenuItem_View,
				PreviewStringId.MenuItem_ViewContinuous,
				PreviewStringId.MenuItem_ViewFacing,
				PreviewStringId.MenuItem_ViewStatusbar,
				PreviewStringId.MenuItem_ViewToolbar,
				PreviewStringId.MenuItem_Watermark,
				PreviewStringId.MenuItem_XlsDocument,
				PreviewStringId.MenuItem_XlsxDocument,
				PreviewStringId.MenuItem_ZoomPageWidth,
				PreviewStringId.MenuItem_ZoomTextWidth,
				PreviewStringId.MenuItem_ZoomTwoPages,
				PreviewStringId.MenuItem_ZoomWholePage,
				PreviewStringId.TB_TTip_Backgr,
				PreviewStringId.TB_TTip_Close,
				PreviewStringId.TB_TTip_Customize,
				PreviewStringId.TB_TTip_EditPageHF,
				PreviewStringId.TB_TTip_Export,
				PreviewStringId.TB_TTip_FirstPage,
				PreviewStringId.TB_TTip_HandTool,
				PreviewStringId.TB_TTip_LastPage,
				PreviewStringId.TB_TTip_Magnifier,
				PreviewStringId.TB_TTip_Map,
				PreviewStringId.TB_TTip_MultiplePages,
				PreviewStringId.TB_TTip_NextPage,
				PreviewStringId.TB_TTip_Open,
				PreviewStringId.TB_TTip_PageSetup,
				PreviewStringId.TB_TTip_Parameters,
				PreviewStringId.TB_TTip_PreviousPage,
				PreviewStringId.TB_TTip_Print,
				PreviewStringId.TB_TTip_PrintDirect,
				PreviewStringId.TB_TTip_Save,
				PreviewStringId.TB_TTip_Scale,
				PreviewStringId.TB_TTip_Search,
				PreviewStringId.TB_TTip_Send,
				PreviewStringId.TB_TTip_Watermark,
				PreviewStringId.TB_TTip_Zoom,
				PreviewStringId.TB_TTip_ZoomIn,
				PreviewStringId.TB_TTip_ZoomOut,
				PreviewStringId.SB_PageNone,
				PreviewStringId.SB_PageOfPages,
				PreviewStringId.SB_ZoomFactor,
				PreviewStringId.SB_CurrentPageNo,
				PreviewStringId.SB_TotalPageNo,
				PreviewStringId.PrinterStatus_Ready,
				PreviewStringId.WaitForm_Caption,
				PreviewStringId.TB_TTip_Search,
				PreviewStringId.Msg_CreatingDocument
			};
			// The indexer is used instead of Add, so a repeated id or two ids that return the same
			// text never throw. The id listed later keeps that text. For example, if two listed
			// ids returned identical strings, a bar showing that string would be mapped to
			// whichever id comes later in the list.
			foreach (PreviewStringId id in c)
				ExistingPreviewEngToID[localizer.GetLocalizedString(id)] = id;
		}

		/// <summary>
		/// Passes every grid string id to the wrapped localizer unchanged. It overrides nothing, so
		/// grid texts come from whichever localizer was active before LocalizeDevExpress.
		/// </summary>
		public class DevExpressGridLocalizer : GridLocalizer
		{
			private XtraLocalizer<GridStringId> xtraLocalizer;

			public DevExpressGridLocalizer(XtraLocalizer<GridStringId> xtraLocalizer)
			{
				this.xtraLocalizer = xtraLocalizer;
			}

			public override string GetLocalizedString(GridStringId id)
			{
				return xtraLocalizer.GetLocalizedString(id);
			}
		}

		/// <summary>
		/// Overrides editor-level strings for filter clauses, filter groups, the filter menu and
		/// its tooltips, criteria-to-string texts, the Outlook-style date filter list and the
		/// export progress window. Every other StringId goes to the wrapped localizer.
		/// </summary>
		public class DevExpressLocalizer: Localizer
		{
			private XtraLocalizer<StringId> xtraLocalizer;

			public DevExpressLocalizer(XtraLocalizer<StringId> xtraLocalizer)
			{
				this.xtraLocalizer = xtraLocalizer;
			}

			/// <summary>
			/// Each call reads the resource property again, so the text follows whatever
			/// rcThirdPartyComponentInternal returns at call time rather than a value captured when
			/// the wrapper was built.
			/// </summary>
			public override string GetLocalizedString(StringId id)
			{
				switch (id)
				{
					//FilterClause
					case StringId.FilterCriteriaToStringIn:
						return rcThirdPartyComponentInternal.DevExpress_FilterClause_ToString_In;
					case StringId.FilterCriteriaToStringBetween:
						return rcThirdPartyComponentInternal.DevExpress_FilterClause_ToString_Between;
					case StringId.FilterCriteriaToStringIsNotNull:
						return rcThirdPartyComponentInternal.DevExpress_FilterClause_ToString_IsNotNull;
					case StringId.FilterCriteriaToStringUnaryOperatorIsNull:
						return rcThirdPartyComponentInternal.DevExpress_FilterClause_ToString_IsNull;
					// FilterClauseBetweenAnd gets the plain And resource, which differs from the
					// FilterGroupAnd and criteria And resources below.
					case StringId.FilterClauseBetweenAnd:
						return rcThirdPartyComponentInternal.DevExpress_FilterClause_And;
					case StringId.FilterClauseBeginsWith:
						return rcThirdPartyComponentInternal.DevExpress_FilterClause_BeginsWith;
					case StringId.FilterClauseContains:
						return rcThirdPartyComponentInternal.DevExpress_FilterClause_Contains;
					case StringId.FilterClauseDoesNotContain:
						return rcThirdPartyComponentInternal.DevExpress_FilterClause_DoesNotContain;
					case StringId.FilterClauseDoesNotEqual:
						return rcThirdPartyComponentInternal.DevExpress_FilterClause_DoesNotEqual;
					case StringId.FilterClauseEndsWith:
						return rcThirdPartyComponentInternal.DevExpress_FilterClause_EndsWith;
					case StringId.FilterClauseEquals:
						return rcThirdPartyComponentInternal.DevExpress_FilterClause_Equals;
					case StringId.FilterClauseAnyOf:
						return rcThirdPartyComponentInternal.DevExpress_FilterClause_IsAnyOf;
					case StringId.FilterClauseBetween:
						return rcThirdPartyComponentInternal.DevExpress_FilterClause_IsBetween;
					case StringId.FilterClauseIsNullOrEmpty:
						return rcThirdPartyComponentInternal.DevExpress_FilterClause_IsBlank;
					case StringId.FilterClauseGreater:
						return rcThirdPartyComponentInternal.DevExpress_FilterClause_IsGreaterThan;
					case StringId.FilterClauseGreaterOrEqual:
						return rcThirdPartyComponentInternal.DevExpress_FilterClause_IsGreaterThanOrEqualTo;
					case StringId.FilterClauseLess:
						return rcThirdPartyComponentInternal.DevExpress_FilterClause_IsLessThan;
					case StringId.FilterClauseLessOrEqual:
						return rcThirdPartyComponentInternal.DevExpress_FilterClause_IsLessThanOrEqualTo;
					case StringId.FilterClauseLike:
						return rcThirdPartyComponentInternal.DevExpress_FilterClause_IsLike;
					case StringId.FilterClauseNoneOf:
						return rcThirdPartyComponentInternal.DevExpress_FilterClause_IsNoneOf;
					case StringId.FilterClauseNotBetween:
						return rcThirdPartyComponentInternal.DevExpress_FilterClause_IsNotBetween;
					case StringId.FilterClauseIsNotNullOrEmpty:
						return rcThirdPartyComponentInternal.DevExpress_FilterClause_IsNotBlank;
					case StringId.FilterClauseNotLike:
						return rcThirdPartyComponentInternal.DevExpress_FilterClause_IsNotLike;
					case StringId.FilterClauseIsNotNull:
						return rcThirdPartyComponentInternal.DevExpress_FilterClause_IsNotNull;
					case StringId.FilterClauseIsNull:
						return rcThirdPartyComponentInternal.DevExpress_FilterClause_IsNull;
					//FilterGroup
					case StringId.FilterGroupAnd:
						return rcThirdPartyComponentInternal.DevExpress_FilterGroup_And;
					case StringId.FilterGroupNotAnd:
						return rcThirdPartyComponentInternal.DevExpress_FilterGroup_NotAnd;
					case StringId.FilterGroupNotOr:
						return rcThirdPartyComponentInternal.DevExpress_FilterGroup_NotOr;
					case StringId.FilterGroupOr:
						return rcThirdPartyComponentInternal.DevExpress_FilterGroup_Or;
					// FilterMenu
					case StringId.FilterMenuAddNewParameter:
						return rcThirdPartyComponentInternal.DevExpress_FilterMenu_AddANewParameter;
					case StringId.FilterMenuClearAll:
						return rcThirdPartyComponentInternal.DevExpress_FilterMenu_ClearAll;
					case StringId.FilterMenuConditionAdd:
						return rcThirdPartyComponentInternal.DevExpress_FilterMenu_AddCondition;
					case StringId.FilterMenuGroupAdd:
						return rcThirdPartyComponentInternal.DevExpress_FilterMenu_AddGroup;
					case StringId.FilterMenuRowRemove:
						return rcThirdPartyComponentInternal.DevExpress_FilterMenu_RemoveGroup;
					//FilterMenuAdvanced
					case StringId.FilterEmptyEnter:
						return rcThirdPartyComponentInternal.DevExpress_Filter_EnterAValue;
					//FilterToolTip
					case StringId.FilterToolTipElementAdd:
						return rcThirdPartyComponentInternal.DevExpress_FilterToolTip_AddsANewItemToTheList;
					case StringId.FilterToolTipKeysAdd:
						return rcThirdPartyComponentInternal.DevExpress_FilterToolTip_UseTheInsertOrAddKey;
					case StringId.FilterToolTipKeysRemove:
						return rcThirdPartyComponentInternal.DevExpress_FilterToolTip_UseTheDeleteOrSubtractKey;
					case StringId.FilterToolTipNodeAction:
						return rcThirdPartyComponentInternal.DevExpress_FilterToolTip_Actions;
					case StringId.FilterToolTipNodeAdd:
						return rcThirdPartyComponentInternal.DevExpress_FilterToolTip_AddsANewConditionToThisGroup;
					case StringId.FilterToolTipNodeRemove:
						return rcThirdPartyComponentInternal.DevExpress_FilterToolTip_RemovesThisCondition;
					case StringId.FilterToolTipValueType:
						return rcThirdPartyComponentInternal.DevExpress_FilterToolTip_CompareWithAValueAnotherFieldSValue;
				// The IsOutlookInterval... criteria ids map one to one onto the IsDateTime
				// resources. FilterDateTimeOperatorMenuCaption shares that resource group.
				case StringId.FilterDateTimeOperatorMenuCaption:
					return rcThirdPartyComponentInternal.DevExpress_FilterCriteria_ToStringFunction_IsDateTime_DateAndTimeOperators;
				case StringId.FilterCriteriaToStringFunctionIsOutlookIntervalBeyondThisYear:
					return rcThirdPartyComponentInternal.DevExpress_FilterCriteria_ToStringFunction_IsDateTime_IsBeyondThisYear;
				case StringId.FilterCriteriaToStringFunctionIsOutlookIntervalEarlierThisMonth:
					return rcThirdPartyComponentInternal.DevExpress_FilterCriteria_ToStringFunction_IsDateTime_IsEarlierThisMonth;
				case StringId.FilterCriteriaToStringFunctionIsOutlookIntervalEarlierThisWeek:
					return rcThirdPartyComponentInternal.DevExpress_FilterCriteria_ToStringFunction_IsDateTime_IsEarlierThisWeek;
				case StringId.FilterCriteriaToStringFunctionIsOutlookIntervalEarlierThisYear:
					return rcThirdPartyComponentInternal.DevExpress_FilterCriteria_ToStringFunction_IsDateTime_IsEarlierThisYear;
				case StringId.FilterCriteriaToStringFunctionIsOutlookIntervalLastWeek:
					return rcThirdPartyComponentInternal.DevExpress_FilterCriteria_ToStringFunction_IsDateTime_IsLastWeek;
				case StringId.FilterCriteriaToStringFunctionIsOutlookIntervalLaterThisMonth:
					return rcThirdPartyComponentInternal.DevExpress_FilterCriteria_ToStringFunction_IsDateTime_IsLaterThisMonth;
				case StringId.FilterCriteriaToStringFunctionIsOutlookIntervalLaterThisWeek:
					return rcThirdPartyComponentInternal.DevExpress_FilterCriteria_ToStringFunction_IsDateTime_IsLaterThisWeek;
				case StringId.FilterCriteriaToStringFunctionIsOutlookIntervalLaterThisYear:
					return rcThirdPartyComponentInternal.DevExpress_FilterCriteria_ToStringFunction_IsDateTime_IsLaterThisYear;
				case StringId.FilterCriteriaToStringFunctionIsOutlookIntervalNextWeek:
					return rcThirdPartyComponentInternal.DevExpress_FilterCriteria_ToStringFunction_IsDateTime_IsNextWeek;
				case StringId.FilterCriteriaToStringFunctionIsOutlookIntervalPriorThisYear:
					return rcThirdPartyComponentInternal.DevExpress_FilterCriteria_ToStringFunction_IsDateTime_IsPriorThisYear;
				case StringId.FilterCriteriaToStringFunctionIsOutlookIntervalToday:
					return rcThirdPartyComponentInternal.DevExpress_FilterCriteria_ToStringFunction_IsDateTime_IsToday;
				case StringId.FilterCriteriaToStringFunctionIsOutlookIntervalTomorrow:
					return rcThirdPartyComponentInternal.DevExpress_FilterCriteria_ToStringFunction_IsDateTime_IsTomorrow;
				case StringId.FilterCriteriaToStringFunctionIsOutlookIntervalYesterday:
					return rcThirdPartyComponentInternal.DevExpress_FilterCriteria_ToStringFunction_IsDateTime_IsYesterday;
				case StringId.FilterCriteriaToStringGroupOperatorOr:
					return rcThirdPartyComponentInternal.DevExpress_FilterCriteria_ToStringFunction_Operator_Or;
				case StringId.FilterCriteriaToStringGroupOperatorAnd:
					return rcThirdPartyComponentInternal.DevExpress_FilterCriteria_ToStringFunction_Operator_And;
				case StringId.FilterCriteriaToStringUnaryOperatorNot:
					return rcThirdPartyComponentInternal.DevExpress_FilterCriteria_ToStringFunction_Operator_Not;
				case StringId.FilterCriteriaToStringFunctionStartsWith:
					return rcThirdPartyComponentInternal.DevExpress_FilterCriteria_ToStringFunction_StartsWith;
				case StringId.FilterCriteriaToStringFunctionEndsWith:
					return rcThirdPartyComponentInternal.DevExpress_FilterCriteria_ToStringFunction_EndsWith;
				case StringId.FilterCriteriaToStringBinaryOperatorLike:
					return rcThirdPartyComponentInternal.DevExpress_FilterCriteria_ToStringFunction_Operator_Like;
				case StringId.FilterCriteriaToStringNotLike:
					return rcThirdPartyComponentInternal.DevExpress_FilterCriteria_ToString_NotLike;
				case StringId.FilterCriteriaToStringFunctionContains:
					return rcThirdPartyComponentInternal.DevExpress_FilterCriteria_ToStringFunction_Contains;
				case StringId.FilterCriteriaToStringFunctionIsNullOrEmpty:
					return rcThirdPartyComponentInternal.DevExpress_FilterCriteria_ToStringFunction_IsNullOrEmpty;
					case StringId.FilterOutlookDateText:
					{
					// Returns one string of sixteen labels joined by pipe in a fixed order: show
					// all, show empty, filter by a specific date, then the intervals from beyond
					// this year through prior to this year. The consumer receives the labels only
					// as positions in this string, so reordering the parts changes which option
					// each label belongs to. A label that itself contains '|' cannot be told apart
					// from a separator.
					return rcThirdPartyComponentInternal.DevExpress_FilterOutlookDateText_ShowAll +
						pipe + rcThirdPartyComponentInternal.DevExpress_FilterOutlookDateText_ShowEmpty +
						pipe + rcThirdPartyComponentInternal.DevExpress_FilterOutlookDateText_FilterByASpecificDate +
						pipe + rcThirdPartyComponentInternal.DevExpress_FilterOutlookDateText_BeyondThisYear +
						pipe + rcThirdPartyComponentInternal.DevExpress_FilterOutlookDateText_LaterThisYear +
						pipe + rcThirdPartyComponentInternal.DevExpress_FilterOutlookDateText_LaterThisMonth +
						pipe + rcThirdPartyComponentInternal.DevExpress_FilterOutlookDateText_NextWeek +
						pipe + rcThirdPartyComponentInternal.DevExpress_FilterOutlookDateText_LaterThisWeek +
						pipe + rcThirdPartyComponentInternal.DevExpress_FilterOutlookDateText_Tomorrow +
						pipe + rcThirdPartyComponentInternal.DevExpress_FilterOutlookDateText_Today +
						pipe + rcThirdPartyComponentInternal.DevExpress_FilterOutlookDateText_Yesterday +
						pipe + rcThirdPartyComponentInternal.DevExpress_FilterOutlookDateText_EarlierThisWeek +
						pipe + rcThirdPartyComponentInternal.DevExpress_FilterOutlookDateText_LastWeek +
						pipe + rcThirdPartyComponentInternal.DevExpress_FilterOutlookDateText_EarlierThisMonth +
						pipe + rcThirdPartyComponentInternal.DevExpress_FilterOutlookDateText_EarlierThisYear +
						pipe + rcThirdPartyComponentInternal.DevExpress_FilterOutlookDateText_PriorToThisYear;
					}
				// The export progress window title and its cancel button are the only non-filter
				// strings this wrapper overrides.
				case StringId.ProgressExport:
					return rcThirdPartyComponentInternal.DevExpress_ExportProgressWindow_Title;
				case StringId.ProgressCancel:
					return rcThirdPartyComponentInternal.DevExpress_ExportProgressWindow_Cancel;
				// Any id not listed above, including ids that may be added to StringId later,
				// falls through to the localizer that was active before.
				default:
					return xtraLocalizer.GetLocalizedString(id);
				}
			}

		}

		/// <summary>
		/// Overrides only the customization form column hint; every other TreeListStringId goes to
		/// the wrapped localizer.
		/// </summary>
		public class DevExpressTreeListLocalizer : TreeListLocalizer
		{
			private XtraLocalizer<TreeListStringId> xtraLocalizer;

			public DevExpressTreeListLocalizer(XtraLocalizer<TreeListStringId> xtraLocalizer)
			{
				this.xtraLocalizer = xtraLocalizer;
			}

			public override string GetLocalizedString(TreeListStringId id)
			{
				if (id == TreeListStringId.CustomizationFormColumnHint)
					return rcThirdPartyComponentInternal.DevExpress_Tree_DragAndDropColumnsHereToCustomizeLayout;
				return xtraLocalizer.GetLocalizedString(id);
			}
		}

		/// <summary>
		/// Holds a BarLocalizer rather than an XtraLocalizer and passes every BarString id through.
		/// Like the grid wrapper, it changes no text.
		/// </summary>
		public class DevExpressBarLocalizer : BarLocalizer
		{

			private BarLocalizer barLocalizer;

			public DevExpressBarLocalizer(BarLocalizer barLocalizer)
			{
				this.barLocalizer = barLocalizer;
			}

			public override string GetLocalizedString(BarString id)
			{
				return barLocalizer.GetLocalizedString(id);
			}
		}

		/// <summary>
		/// Overrides only the hint shown when a chart is too small to show its layout; every other
		/// ChartStringId is passed through.
		/// </summary>
		public class DevExpressChartLocalizer : ChartLocalizer
		{
			private XtraLocalizer<ChartStringId> xtraLocalizer;

			public DevExpressChartLocalizer(XtraLocalizer<ChartStringId> xtraLocalizer)
			{
				this.xtraLocalizer = xtraLocalizer;
			}

			public override string GetLocalizedString(ChartStringId id)
			{
			if (id == ChartStringId.IncreaseTheChartSizeToViewItsLayout)
				return rcThirdPartyComponentInternal.DevExpress_Chart_IncreaseTheChartSSizeToViewItsLayout;
			return xtraLocalizer.GetLocalizedString(id);
			}
		}

		/// <summary>
		/// Covers export option dialogs, file filters, export menu items, the watermark form and
		/// some status and wait texts. Since ExistingPreviewEngToID is built from this wrapper, the
		/// ids it overrides also decide which keys that table holds.
		/// </summary>
		public class DevExpressPreviewLocalizer : PreviewLocalizer
		{
			private XtraLocalizer<PreviewStringId> xtraLocalizer;

			public DevExpressPreviewLocalizer(XtraLocalizer<PreviewStringId> xtraLocalizer)
			{
				this.xtraLocalizer = xtraLocalizer;
			}

			/// <summary>
			/// Unlike the other wrappers, every case assigns resourceString and a single return at
			/// the end passes it back. The default branch assigns as well, so the empty starting
			/// value is never returned.
			/// </summary>
			public override string GetLocalizedString(PreviewStringId id)
			{
				var resourceString = string.Empty;
				switch (id)
				{
					case PreviewStringId.ExportOptions_DocumentOpenPasswordMismatch:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Print_Preview_ExportOption_ConfirmationPasswordDoesNotMatchPleaseStartOverAndEnterThePasswordAgain;
						break;
					case PreviewStringId.ExportOptions_ConfirmDocumentOpenPassword:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Print_Preview_ExportOption_ConfirmDocumentOpenPassword;
						break;
					case PreviewStringId.ExportOptions_DocumentOpenPassword:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Print_Preview_ExportOption_DocumentOpenPaSsword;
						break;
					case PreviewStringId.ExportOptions_PleaseConfirmTheDocumentOpenPassword:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Print_Preview_ExportOption_PleaseConfirmTheDocumentOpenPasswordBeSureToMakeANoteOfThePasswordItWillBeRequiredToOpenTheDocument;
						break;
					case PreviewStringId.ExportOptions_ConfirmPermissionsPassword:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Print_Preview_ExportOption_ConfirmPermissionsPassword;
						break;
					case PreviewStringId.ExportOptions_PermissionsPassword:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Print_Preview_ExportOption_PermissionsPassword;
						break;
					case PreviewStringId.ExportOptions_PleaseConfirmThePermissionsPassword:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Print_Preview_ExportOption_PleaseConfirmThePermissionsPasswordBeSureToMakeANoteOfThePasswordYouWillNeedItToChangeTheseSettingsInTheFuture;
						break;
					case PreviewStringId.ExportOptions_Permissions_Printing:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Print_Preview_ExportOption_AnyExceptExtractingPages;
						break;
					case PreviewStringId.ExportOptions_Permissions_FillForm:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Print_Preview_ExportOption_CommentingFillingInFormFieldsAndSigningExistingSignatureFields;
						break;
					case PreviewStringId.ExportOptions_Permissions_DocumentAssembly:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Print_Preview_ExportOption_FillingInFormFieldsAndSigningExistingSignatureFields;
						break;
					case PreviewStringId.ExportOptions_Permissions_ContentCopying:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Print_Preview_ExportOption_InsertingDeletingAndRotatingPages;
						break;
					case PreviewStringId.ExportOptions_JpegQuality:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Print_Preview_ExportOption_ConvertImagesToJpeg;
						break;
					case PreviewStringId.ExportOptions_PasswordSecurityOptions:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Print_Preview_ExportOption_PasswordSecurity;
						break;
					case PreviewStringId.ExportOptions_HighQuality:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Print_Preview_ExportOption_HighResolution;
						break;
					case PreviewStringId.ExportOptions_LowQuality:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Print_Preview_ExportOption_LowResolution150Dpi;
						break;
					case PreviewStringId.ExportOptions_ShowPrintDialogOnOpen:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Print_Preview_ExportOption_ShowPrintDialogOnOpen;
						break;
					case PreviewStringId.ExportOptions_DisplayIssuerComboBoxItemNone:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Print_Preview_ExportOption_None;
						break;
					case PreviewStringId.ExportOptions_Issuer:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Print_Preview_ExportOption_Issuer;
						break;
					case PreviewStringId.ExportOptions_SignatureDetails:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Print_Preview_ExportOption_ValidFrom0DTo1D;
						break;
					case PreviewStringId.ExportOptions_DigitalSignature:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Print_Preview_ExportOption_DigitalSignature;
						break;
					case PreviewStringId.ExportOptions_Certificate:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Print_Preview_ExportOption_Certificate;
						break;
					case PreviewStringId.ExportOptions_ContactInfo:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Print_Preview_ExportOption_ContactInfo;
						break;
					case PreviewStringId.ExportOptions_Location:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Print_Preview_ExportOption_Location;
						break;
					case PreviewStringId.ExportOptions_NullText:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Print_Preview_ExportOption_NullText;
						break;
					case PreviewStringId.ExportOptions_Reason:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Print_Preview_ExportOption_Reason;
						break;
					// The comma-panel ids (tab button, text separator, quote strings) are spread
					// over this switch but all use ExportOption resources.
					case PreviewStringId.ExportOption_CommaPanel_TabButton:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Print_Preview_ExportOption_TAB;
						break;
					case PreviewStringId.ExportOptions_RawDataMode:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Print_Preview_ExportOption_RawDataMode;
						break;

					case PreviewStringId.ExportFileFilter_Native:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Print_Preview_FileFilterNativeFormat;
						break;
					case PreviewStringId.ExportFileFilter_XLSX:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Print_Preview_FileFilterXLSXDocument;
						break;
					case PreviewStringId.ExportFileFilter_XPS:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Print_Preview_FileFilterXPSDocument;
						break;
					// These MenuItem ids are also in the list for ExistingPreviewEngToID. Bar
					// items showing the resource texts recorded at start-up can therefore be
					// matched and relabeled by ConsistentLocalizePreviewBar.
					case PreviewStringId.MenuItem_CsvDocument:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Print_Preview_FileType_CSVFile;
						break;
					case PreviewStringId.MenuItem_HtmDocument:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Print_Preview_FileType_HTMLFile;
						break;
					case PreviewStringId.MenuItem_MhtDocument:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Print_Preview_FileType_MHTFile;
						break;
					case PreviewStringId.MenuItem_PdfDocument:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Print_Preview_FileType_PDFFile;
						break;
					case PreviewStringId.MenuItem_RtfDocument:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Print_Preview_FileType_RTFFile;
						break;
					case PreviewStringId.MenuItem_XlsDocument:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Print_Preview_FileType_XLSFile;
						break;
					// MenuItem_XlsxDocument and ExportFileFilter_XLSX return the same resource, so
					// the menu item and the file filter show identical text. In the lookup table,
					// that text maps to MenuItem_XlsxDocument because only that id is listed.
					case PreviewStringId.MenuItem_XlsxDocument:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Print_Preview_FileFilterXLSXDocument;
						break;
					case PreviewStringId.MenuItem_PageSetup:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Print_Preview_Menu_PageSetUp;
						break;
					case PreviewStringId.ExportOption_CommaPanel_TextSeparator:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Print_Preview_Export_TextSeparator;
						break;
					case PreviewStringId.ExportOption_CommaPanel_QuoteString:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Print_Preview_Export_QuoteStringsWithSeparators;
						break;
					case PreviewStringId.ExportOptions_CharacterSet:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Print_Preview_Export_CharacterSet;
						break;
					// Watermark presets each map to their own resource; the page range and z-order
					// options of the same form follow.
					case PreviewStringId.WMForm_Watermark_Confidential:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Print_Preview_WaterForm_CONFIDENTIAL;
						break;
					case PreviewStringId.WMForm_Watermark_Copy:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Print_Preview_WaterForm_COPY;
						break;
					case PreviewStringId.WMForm_Watermark_DoNotCopy:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Print_Preview_WaterForm_DONOTCOPY;
						break;
					case PreviewStringId.WMForm_Watermark_Draft:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Print_Preview_WaterForm_DRAFT;
						break;
					case PreviewStringId.WMForm_Watermark_Evaluation:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Print_Preview_WaterForm_EVALUATION;
						break;
					case PreviewStringId.WMForm_Watermark_Original:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Print_Preview_WaterForm_ORIGINAL;
						break;
					case PreviewStringId.WMForm_Watermark_Personal:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Print_Preview_WaterForm_PERSONAL;
						break;
					case PreviewStringId.WMForm_Watermark_TopSecret:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Print_Preview_WaterForm_TOPSECRET;
						break;
					case PreviewStringId.WMForm_Watermark_Urgent:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Print_Preview_WaterForm_URGENT;
						break;
					case PreviewStringId.WMForm_PageRangeRBtn_Pages:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Print_Preview_WaterForm_Pages;
						break;
					case PreviewStringId.WMForm_ZOrderRgrItem_InFront:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Print_Preview_WaterForm_InFront;
						break;
					case PreviewStringId.WMForm_ZOrderRgrItem_Behind:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Print_Preview_WaterForm_Behind;
						break;
					case PreviewStringId.ExportOption_ExportMode:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Print_Preview_Export_ExportMode;
						break;
					case PreviewStringId.ExportOption_PreserveFormatting:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Print_Preview_Export_ExportValuesUsingTheirFormat;
						break;
					case PreviewStringId.ExportOption_TitleCSVOptions:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Print_Preview_Export_CSVExportOptions;
						break;
					case PreviewStringId.ExportOption_TitleHTMLOptions:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Print_Preview_Export_HTMLExportOptions;
						break;
					case PreviewStringId.ExportOption_TitleImageOptions:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Print_Preview_Export_ImageExportOptions;
						break;
					case PreviewStringId.ExportOption_TitleMHTOptions:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Print_Preview_Export_MHTExportOptions;
						break;
					case PreviewStringId.ExportOption_TitlePDFOptions:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Print_Preview_Export_PDFExportOptions;
						break;
					case PreviewStringId.ExportOption_TitleRTFOptions:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Print_Preview_Export_RTFExportOptions;
						break;
					case PreviewStringId.ExportOption_TitleTextOptions:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Print_Preview_Export_TextExportOptions;
						break;
					case PreviewStringId.ExportOption_TitleXLSOptions:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Print_Preview_Export_XLSExportOptions;
						break;
					case PreviewStringId.FileBrowser_ChooseDirectoryDescription:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Print_Preview_Export_SelectAFolderToSaveTheExportedDocumentTo;
						break;
					// MenuItem_Export and TB_TTip_Export are both in the lookup list, so a menu
					// caption and a toolbar hint for export can be recognized separately.
					case PreviewStringId.MenuItem_Export:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Print_Preview_Menu_ExportTo;
						break;
					case PreviewStringId.Export_DialogButton:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Print_Preview_Export_Export;
						break;
					case PreviewStringId.TB_TTip_Export:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Print_Preview_Export_ExportDocument;
						break;
					// Export modes across image, XLS, XLSX and DOCX reduce to three shared labels:
					// single file, single file page by page, and different files. Not every format
					// appears in every group; for example, XLS has no page-by-page case here, so
					// that id goes to the default branch.
					case PreviewStringId.ExportOption_ImageExportMode_SingleFile:
					case PreviewStringId.ExportOption_XlsExportMode_SingleFile:
					case PreviewStringId.ExportOption_XlsxExportMode_SingleFile:
					case PreviewStringId.ExportOption_DocxExportMode_SingleFile:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Print_Preview_Export_SingleFile;
						break;
					case PreviewStringId.ExportOption_ImageExportMode_SingleFilePageByPage:
					case PreviewStringId.ExportOption_XlsxExportMode_SingleFilePageByPage:
					case PreviewStringId.ExportOption_DocxExportMode_SingleFilePageByPage:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Print_Preview_Export_SingleFilePageByPage;
						break;
					case PreviewStringId.ExportOption_HtmlExportMode_DifferentFiles:
					case PreviewStringId.ExportOption_XlsExportMode_DifferentFiles:
					case PreviewStringId.ExportOption_XlsxExportMode_DifferentFiles:
					case PreviewStringId.ExportOption_DocxExportMode_DifferentFiles:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Print_Preview_Export_DifferentFiles;
						break;

					// These three ids are also in the lookup list, so status and wait texts
					// showing the values recorded at start-up can be relabeled later.
					case PreviewStringId.WaitForm_Caption:
						resourceString = rcThirdPartyComponentInternal.DevExpress_WaitForm_Caption;
						break;
					case PreviewStringId.PrinterStatus_Ready:
						resourceString = rcThirdPartyComponentInternal.DevExpress_PrinterStatus_Ready;
						break;
					case PreviewStringId.Msg_CreatingDocument:
						resourceString = rcThirdPartyComponentInternal.DevExpress_Msg_CreatingDocument;
						break;
					// Ids without a case, including the MenuItem_ and TB_TTip_ ids this switch
					// does not name, are taken from the localizer that was active before the
					// wrapper was installed.
					default:
						resourceString = xtraLocalizer.GetLocalizedString(id);
						break;
				}
				// Returns whichever branch's assignment ran. An empty string comes back only if a
				// resource or the wrapped localizer itself returned one.
				return resourceString;
			}
		}
	}
}
