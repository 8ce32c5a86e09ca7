/*
 * Saves the values of a preference panel's editor controls into an XML string and loads them back
 * by control name, and supplies base hooks that subclasses override to load, validate and save
 * settings. SaveParamToXml walks the panel's control tree through nested containers and adds one
 * Control element per editor under an element named after the panel. LoadParamFromXml finds that
 * element and walks the tree the same way, giving each editor the value stored under its own name.
 * Helper methods fill editors from string values or from the "Predefine" comma lists of TParaBase
 * property objects, logging and rethrowing any exception.
 */
using DevExpress.XtraEditors;
using ZenmeMex.Common;
using ZenmeMex.Common.Business.DebugLog;
using ZenmeMex.Common.Foundation;
using System;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Xml;
using System.Windows.Forms;
using System.Drawing;
using ZenmeMex.Common.DevExpressCtrls;

namespace ZenmeMex.Preferences
{
	// en: Base window class to allow easy subclassing of preference windows.
	// zh: 提供设定窗口的基类。
	[Designer(typeof(ControlDesigner))]
	public partial class ucPrefBase : BaseXtraUserControl
	{
		/// <summary>
		/// Element and attribute names shared by the XML writer and reader. Renaming any of them
		/// stops earlier saved XML from loading. The Type attribute is written but never read back
		/// by the loader.
		/// </summary>
		const string _CONTROL = "Control";
		const string ControlName = "Name";
		const string ControlValue = "Value";
		const string ControlType = "Type";

		/// <summary>
		/// Callback the panel uses to ask its owner to show it. It is stored by
		/// SettingForBringToFront and called by BringSelfToFront together with the stored object.
		/// </summary>
		public delegate void DelegateForBringToFront(object aObject);
		DelegateForBringToFront FDelegateForBringToFront;
		object FObjectThatIsTheRespectiveTreeListNode;

		public ucPrefBase()
		{
			InitializeComponent();
		}

		// en: Flag value indicating whether the settings have been changed by the
		//     config dialog. The application is responsible for checking the settings.
		public virtual bool IsSettingChanged
		{
			// The base always answers true, so a caller that checks this flag treats every panel
			// as changed unless a subclass overrides it.
			get { return true; }
		}
		// en: Call to have the panel load its current values from the registry.
		// zh: 自註冊表中讀取設定並發顯示在配置対話窗上。
		public virtual bool LoadSetting(out string aErrMsg)
		{
			// Base hooks always succeed with an empty message; subclasses override them with real
			// loading, validation and saving.
			aErrMsg = "";
			return true;
		}
		// en: Call to verify currently displayed values are all valid.
		// zh: 驗證使用者當前輸入的有效性。
		public virtual ValidateResult ValidateInput(out string aErrMsg)
		{
			aErrMsg = "";
			return ValidateResult.NoError;
		}

		public virtual bool SaveSetting(out string aErrMsg)
		{
			aErrMsg = "";
			return true;
		}

		// Call to have the panel perform actions before this mff bring to front.
		public virtual void BeforeBringToFront()
		{
		}

		/// <summary>
		/// aXmlDocument must already have a node as its FirstChild, since the panel element is
		/// appended under that node. With "&lt;Prefs/&gt;" and a panel named ucA the result looks
		/// like &lt;Prefs&gt;&lt;ucA&gt;&lt;Control Name="chk1" Value="true" Type="CheckEdit"
		/// /&gt;&lt;/ucA&gt;&lt;/Prefs&gt;. Each call appends another ucA element, even if one
		/// already exists.
		/// </summary>
		public virtual void SaveParamToXml(ref string aXmlDocument)
		{
			SecurityXmlDocument lXmlDoc = new SecurityXmlDocument();
			lXmlDoc.LoadXml(aXmlDocument);
			var lMffElem = CreateXmlSubNode(ref lXmlDoc, lXmlDoc.FirstChild, this.Name, "");
			ConstructControlsXml(ref lXmlDoc, ref lMffElem, this);
			// The updated document is handed back to the caller through the ref parameter.
			aXmlDocument = lXmlDoc.InnerXml.ToString();
		}

		public virtual void LoadParamFromXml(string aXmlDocument)
		{
			XmlDocument lXmlDoc = new SecurityXmlDocument();
			lXmlDoc.LoadXml(aXmlDocument);

			// Only direct children of the first node are searched, and the match is by element
			// name against this panel's Name. The return below means that only the first matching
			// element is used. If nothing matches, no control is changed.
			for (int i = 0; i < lXmlDoc.FirstChild.ChildNodes.Count; i++)
			{
				XmlNode lXmlNode = lXmlDoc.FirstChild.ChildNodes[i];
				if (lXmlNode.Name == this.Name)
				{
					ParseControlsXml(lXmlNode, this);
					return;
				}
			}
		}

		/// <summary>
		/// Descends through container controls (this panel, DevExpress panels and group boxes, and
		/// WinForms table and plain panels) and passes every other control to ParseControlXml. A
		/// container with no children matches its branch and does nothing, so it is never treated
		/// as a leaf. Every leaf reads from the same aXmlNode, because saving writes all leaves
		/// flat under one element.
		/// </summary>
		protected void ParseControlsXml(XmlNode aXmlNode, Control theControl)
		{
			if (theControl is ucPrefBase)
			{
				if (theControl.Controls.Count > 0)
				{
					for (int i = 0; i < theControl.Controls.Count; i++)
					{
						ParseControlsXml(aXmlNode, theControl.Controls[i]);
					}
					return;
				}
			}
			else if (theControl is PanelControl)
			{
				if (theControl.Controls.Count > 0)
				{
					for (int i = 0; i < theControl.Controls.Count; i++)
					{
						ParseControlsXml(aXmlNode, theControl.Controls[i]);
					}
					return;
				}
			}
			else if (theControl is GroupControl)
			{
				if (theControl.Controls.Count > 0)
				{
					for (int i = 0; i < theControl.Controls.Count; i++)
					{
						ParseControlsXml(aXmlNode, theControl.Controls[i]);
					}
					return;
				}
			}
			else if (theControl is TableLayoutPanel)
			{
				if (theControl.Controls.Count > 0)
				{
					for (int i = 0; i < theControl.Controls.Count; i++)
					{
						ParseControlsXml(aXmlNode, theControl.Controls[i]);
					}
					return;
				}
			}
			else if (theControl is System.Windows.Forms.Panel)
			{
				if (theControl.Controls.Count > 0)
				{
					for (int i = 0; i < theControl.Controls.Count; i++)
					{
						ParseControlsXml(aXmlNode, theControl.Controls[i]);
					}
					return;
				}
			}
			else
			{
				// ParseControlXml is virtual, so a subclass can handle more editor types or change
				// how a value is parsed.
				ParseControlXml(aXmlNode, theControl);
                return;
			}
		}

		/// <summary>
		/// For each known editor type, the child elements are scanned in order for one whose Name
		/// attribute equals the control's Name, and only the first match is applied. Every child
		/// element must have Name and Value attributes, or the lookup throws. A control of an
		/// unknown type, or one with no matching element, keeps its current value. The first type
		/// test that matches decides the branch.
		/// </summary>
		protected virtual void ParseControlXml(XmlNode aXmlNode, Control theControl)
		{                     
            if (theControl is CheckEdit)
            {                
                CheckEdit lEditCtrl = (CheckEdit)theControl;
                for (int j = 0; j < aXmlNode.ChildNodes.Count; j++)
                {
                    if (lEditCtrl.Name == aXmlNode.ChildNodes[j].Attributes[ControlName].Value.ToString())
                    {
                        // Only the exact string "true" checks the box; any other value clears it.
                        // This matches what ConstructControlsXml writes.
                        lEditCtrl.Checked = (aXmlNode.ChildNodes[j].Attributes[ControlValue].Value.ToString() == "true") ? true : false;
                        return;
                    }
                }
            }
            else if (theControl is ColorEdit)
            {               
                ColorEdit lEditCtrl = (ColorEdit)theControl;
                for (int j = 0; j < aXmlNode.ChildNodes.Count; j++)
                {
                    if (lEditCtrl.Name == aXmlNode.ChildNodes[j].Attributes[ControlName].Value.ToString())
                    {
                        string lAllNames = aXmlNode.ChildNodes[j].Attributes[ControlValue].Value.ToString();
                        // A value with a comma after its first character is read as "R,G,B". For
                        // example "255,128,0" becomes Color.FromArgb(255, 128, 0). Any other value
                        // is given to the editor as text.
                        if (lAllNames.IndexOf(',')>0)
                        {
                            string[] lNames = lAllNames.Split(',');
                            lEditCtrl.Color = Color.FromArgb(Convert.ToInt32(lNames[0]), Convert.ToInt32(lNames[1]), Convert.ToInt32(lNames[2]));
                        }
                        else
                        {
                            lEditCtrl.Text = aXmlNode.ChildNodes[j].Attributes[ControlValue].Value.ToString();
                        }
                        return;
                    }
                }
            }
            else if (theControl is FontEdit)
            {               
                FontEdit lEditCtrl = (FontEdit)theControl;
                for (int j = 0; j < aXmlNode.ChildNodes.Count; j++)
                {
                    if (lEditCtrl.Name == aXmlNode.ChildNodes[j].Attributes[ControlName].Value.ToString())
                    {                   
                        lEditCtrl.Text = aXmlNode.ChildNodes[j].Attributes[ControlValue].Value.ToString();
                        return;
                    }
                }
            }
            else if (theControl is ComboBoxEdit)
            {             
                ComboBoxEdit lEditCtrl = (ComboBoxEdit)theControl;
                for (int j = 0; j < aXmlNode.ChildNodes.Count; j++)
                {
                    if (lEditCtrl.Name == aXmlNode.ChildNodes[j].Attributes[ControlName].Value.ToString())
                    {                   
                        lEditCtrl.Text = aXmlNode.ChildNodes[j].Attributes[ControlValue].Value.ToString();
                        return;
                    }
                }
            }
            else if (theControl is TimeEdit)
            {
                TimeEdit lEditCtrl = (TimeEdit)theControl;
                for (int j = 0; j < aXmlNode.ChildNodes.Count; j++)
                {
                    if (lEditCtrl.Name == aXmlNode.ChildNodes[j].Attributes[ControlName].Value.ToString())
                    {
                        DateTime lTime = new DateTime();
                        //if there is ':' in time, format is mm:ss
                        string lAllValue = aXmlNode.ChildNodes[j].Attributes[ControlValue].Value;
                        // A value with a colon is read as fixed-width "mm:ss". For example "02:30"
                        // takes "02" and "30" and gives 2*60+30 = 150 seconds. A value without a
                        // colon, such as "150", is whole seconds. Either way the seconds are added
                        // to the default DateTime, so the editor shows 00:02:30.
                        if (lAllValue.IndexOf(':') >= 0)
                        {
                            string lMin = lAllValue.Substring(0, 2);
                            string lSec = lAllValue.Substring(3, 2);
                            int lSecCnt = Convert.ToInt16(lMin) * 60 + Convert.ToInt16(lSec);
                            lTime = lTime.AddSeconds(lSecCnt);
                        }
                        else  // format is SS
                        {
                            lTime = lTime.AddSeconds(Convert.ToInt16(lAllValue));
                        }
                        lEditCtrl.Time = lTime;
                        return;
                    }
                }
            }
            else if (theControl is TextEdit)
            {
                TextEdit lEditCtrl = (TextEdit)theControl;
                for (int j = 0; j < aXmlNode.ChildNodes.Count; j++)
                {            
                    if (lEditCtrl.Name == aXmlNode.ChildNodes[j].Attributes[ControlName].Value.ToString())
                    {                
                        // TextEdit receives the raw string through EditValue, while the other
                        // editors here are set through Text or typed properties.
                        lEditCtrl.EditValue = aXmlNode.ChildNodes[j].Attributes[ControlValue].Value;
                        return;
                    }
                }
            }            
            else if (theControl is SpinEdit)
            {
                SpinEdit lEditCtrl = (SpinEdit)theControl;
                for (int j = 0; j < aXmlNode.ChildNodes.Count; j++)
                {
                    if (lEditCtrl.Name == aXmlNode.ChildNodes[j].Attributes[ControlName].Value.ToString())
                    {
                        lEditCtrl.Text = aXmlNode.ChildNodes[j].Attributes[ControlValue].Value.ToString();
                        return;
                    }
                }
            }
            else if (theControl is RadioGroup)
            {
                RadioGroup lEditCtrl = (RadioGroup)theControl;
                for (int j = 0; j < aXmlNode.ChildNodes.Count; j++)
                {
                    if (lEditCtrl.Name == aXmlNode.ChildNodes[j].Attributes[ControlName].Value.ToString())
                    {
                        // RadioGroup and TrackBarControl values are integers; a value that is not
                        // numeric makes Int32.Parse throw.
                        lEditCtrl.SelectedIndex = Int32.Parse(aXmlNode.ChildNodes[j].Attributes[ControlValue].Value);  
                        return;
                    }
                }
            }
            else if (theControl is TrackBarControl)
            {
                TrackBarControl lEditCtrl = (TrackBarControl)theControl;
                for (int j = 0; j < aXmlNode.ChildNodes.Count; j++)
                {
                    if (lEditCtrl.Name == aXmlNode.ChildNodes[j].Attributes[ControlName].Value.ToString())
                    {                  
                        lEditCtrl.Value = Int32.Parse(aXmlNode.ChildNodes[j].Attributes[ControlValue].Value);
                        return;
                    }
                }
            }
		}

		/// <summary>
		/// Mirror of ParseControlsXml. It descends the same kinds of containers and appends one
		/// Control element per leaf editor directly under aParentNode, with no nesting. Control
		/// names therefore need to be unique across the whole panel, because loading matches by
		/// name alone. Elements appear in the order of each Controls collection.
		/// </summary>
		protected void ConstructControlsXml(ref SecurityXmlDocument aXmlDoc, ref XmlNode aParentNode, Control theControl)
		{
			if (theControl is ucPrefBase)
			{
				var lPref = (ucPrefBase)theControl;
				if (lPref.Controls.Count > 0)
				{
					for (int i = 0; i < lPref.Controls.Count; i++)
					{
						ConstructControlsXml(ref aXmlDoc, ref aParentNode, lPref.Controls[i]);
					}
					return;
				}
			}
			else if (theControl is GroupControl)
			{
				GroupControl lGp = (GroupControl)theControl;
				if (lGp.Controls.Count > 0)
				{
					for (int i = 0; i < lGp.Controls.Count; i++)
					{
						ConstructControlsXml(ref aXmlDoc, ref aParentNode, lGp.Controls[i]);
					}
					return;
				}
			}
			else if (theControl is TableLayoutPanel)
			{
				TableLayoutPanel lTablePanel = (TableLayoutPanel)theControl;
				if (lTablePanel.Controls.Count > 0)
				{
					for (int i = 0; i < lTablePanel.Controls.Count; i++)
					{
						ConstructControlsXml(ref aXmlDoc, ref aParentNode, lTablePanel.Controls[i]);
					}
					return;
				}
			}
			else if (theControl is PanelControl)
			{
				PanelControl lPC = (PanelControl)theControl;
				if (lPC.Controls.Count > 0)
				{
					for (int i = 0; i < lPC.Controls.Count; i++)
					{
						ConstructControlsXml(ref aXmlDoc, ref aParentNode, lPC.Controls[i]);
					}
					return;
				}
			}
			else if (theControl is System.Windows.Forms.Panel)
			{
				System.Windows.Forms.Panel lGp = (System.Windows.Forms.Panel)theControl;
				if (lGp.Controls.Count > 0)
				{
					for (int i = 0; i < lGp.Controls.Count; i++)
					{
						ConstructControlsXml(ref aXmlDoc, ref aParentNode, lGp.Controls[i]);
					}
					return;
				}
			}

			else if (theControl is RadioGroup)
			{
				RadioGroup lEditCtrl = (RadioGroup)theControl;                 
                // The selected index is stored, not the item's value, and ParseControlXml restores
                // it by index.
                ConstructControlXml(ref aXmlDoc, ref aParentNode, lEditCtrl.Name, lEditCtrl.SelectedIndex.ToString(), "RadioGroup");
				return;
			}
			else if (theControl is CheckEdit)
			{
				CheckEdit lEditCtrl = (CheckEdit)theControl;
				// Writes the literal "true" or "false", the only form the CheckEdit branch of
				// ParseControlXml recognises as checked or not.
				if (lEditCtrl.Checked)
				{ ConstructControlXml(ref aXmlDoc, ref aParentNode, theControl.Name, "true", "CheckEdit"); }
				else
				{ ConstructControlXml(ref aXmlDoc, ref aParentNode, theControl.Name, "false", "CheckEdit"); }
				return;
			}
			else if (theControl is ColorEdit)
			{
				ColorEdit lEditCtrl = (ColorEdit)theControl;
                // The editor's text is stored. On loading, a comma-separated "R,G,B" text is
                // turned into a colour and any other text is set back as is.
                ConstructControlXml(ref aXmlDoc, ref aParentNode, lEditCtrl.Name, lEditCtrl.Text, "ColorEdit");
			}
			else if (theControl is FontEdit)
			{
				FontEdit lEditCtrl = (FontEdit)theControl;
				ConstructControlXml(ref aXmlDoc, ref aParentNode, lEditCtrl.Name, lEditCtrl.Text, "FontEdit");
				return;
			}
			else if (theControl is ComboBoxEdit)
			{
				ComboBoxEdit lEditCtrl = (ComboBoxEdit)theControl;
                ConstructControlXml(ref aXmlDoc, ref aParentNode, lEditCtrl.Name, lEditCtrl.Text, "ComboBoxEdit");
				return;
			}
			else if (theControl is SpinEdit)
			{
				SpinEdit lEditCtrl = (SpinEdit)theControl;
                ConstructControlXml(ref aXmlDoc, ref aParentNode, lEditCtrl.Name, lEditCtrl.Text, "SpinEdit");
				return;
			}
			else if (theControl is TimeEdit)
			{
				TimeEdit lEditCtrl = (TimeEdit)theControl;
                // Only minutes and seconds are kept, with hours dropped. For example 00:02:30 is
                // stored as "150". The largest possible value, 59*60+59 = 3599, fits in a short.
                short lSec = (short)(lEditCtrl.Time.Minute * 60 + lEditCtrl.Time.Second);  
				ConstructControlXml(ref aXmlDoc, ref aParentNode, lEditCtrl.Name, lSec.ToString(), "TimeEdit");
				return;
			}
			else if (theControl is TextEdit)
			{
				TextEdit lEditCtrl = (TextEdit)theControl;
				ConstructControlXml(ref aXmlDoc, ref aParentNode, lEditCtrl.Name, lEditCtrl.Text, "TextEdit");
				return;
			}
			else if (theControl is TrackBarControl)
			{
				TrackBarControl lEditCtrl = (TrackBarControl)theControl;
                // The type label "TrackBar" differs from the class name, which is harmless because
                // the loader does not read Type.
                ConstructControlXml(ref aXmlDoc, ref aParentNode, lEditCtrl.Name, lEditCtrl.Value.ToString(), "TrackBar");
				return;
			}        
		}

		/// <summary>
		/// Builds one &lt;Control Name=… Value=… Type=…/&gt; element and appends it under
		/// aParentNode. Both ref parameters are only read, never reassigned.
		/// </summary>
		protected void ConstructControlXml(ref SecurityXmlDocument aXmlDoc, ref XmlNode aParentNode, string aControlName, string aControlValue, string aControlType)
		{
			var lMffElem = aXmlDoc.CreateElement(_CONTROL);
			SetXmlNodeAttribute(ref lMffElem, aControlName, aControlValue, aControlType);
			aParentNode.AppendChild(lMffElem);
		}

		/// <summary>
		/// Appends a new element named aNode under aParentNode and returns the appended node, so
		/// callers can add children to it. An empty aValue leaves the element with no text.
		/// </summary>
		protected XmlNode CreateXmlSubNode(ref SecurityXmlDocument aXmlDoc, XmlNode aParentNode, string aNode, string aValue)
		{
			XmlElement lXmlElem = aXmlDoc.CreateElement(aNode);
			XmlNode lXmlNode = aParentNode.AppendChild(lXmlElem);
			lXmlNode.InnerText = aValue;
			return lXmlNode;
		}

		protected void SetXmlNodeAttribute(ref XmlElement aXmlElement, string aName, string aValue, string aType)
		{
			aXmlElement.SetAttribute(ControlName, aName);
			aXmlElement.SetAttribute(ControlValue, aValue);
			aXmlElement.SetAttribute(ControlType, aType);
		}

		// en: Helpers Start
		// zh: 輔助方法
		// Common Method Start.
		public void UpdateTimeEdit(TimeEdit aTimeEdit, string aValue)
		{
			// An empty or null value leaves the editor unchanged. Otherwise the string is whole
			// seconds, limited to the Int16 range by Convert.ToInt16. For example "90" shows
			// 00:01:30.
			if (string.IsNullOrEmpty(aValue))
			{
				return;
			}
			DateTime lTime = new DateTime();
			lTime = lTime.AddSeconds(Convert.ToInt16(aValue));
			aTimeEdit.Time = lTime;
		}

		public void SetSpinEdit(SpinEdit aSpinEdit, TParaBase.SpeProp aProperty)
		{
			try
			{
				// The bounds and increment are set before Value, and the value is clamped into
				// [Min, Max]. For example Min 1, Max 10 and Value 15 gives 10.
				aSpinEdit.Properties.MinValue = aProperty.Min;
				aSpinEdit.Properties.MaxValue = aProperty.Max;
				aSpinEdit.Properties.Increment = aProperty.Inc;
				aSpinEdit.Value = Math.Min(Math.Max(aProperty.Value, aProperty.Min), aProperty.Max);
			}
			catch (Exception ex)
			{
				// As in the other helpers, the exception is logged and then rethrown, so the
				// caller still sees the failure.
				TBaseLogMessage.SendException(LogCategory.Application, ex);
				throw;
			}
		}

		public void UpdateSpinEdit(SpinEdit aSpinEdit, string aValue)
		{
			if (string.IsNullOrEmpty(aValue))
			{
				return;
			}
			decimal lValue;
			// A string that is not a decimal is ignored silently and the editor keeps its value.
			if (decimal.TryParse(aValue, out lValue))
			{
				aSpinEdit.Value = lValue;
			}
		}

		public void UpdateSpinEdit(SpinEdit aSpinEdit, TParaBase.SpeProp aProperty, int aLevel)
		{
			try
			{
				// aLevel selects one entry from the comma-separated Predefine list. -1 or an empty
				// list leaves the editor unchanged. For example Predefine "5,10,20" with aLevel 1
				// sets 10. A level past the end of the list throws IndexOutOfRangeException, which
				// is logged and rethrown.
				if (aLevel == -1 || aProperty.Predefine == "")
				{
					return;
				}

				string[] Preds = aProperty.Predefine.Split(',');
				aSpinEdit.Value = Convert.ToDecimal(Preds[aLevel]);
			}
			catch (Exception ex)
			{
				TBaseLogMessage.SendException(LogCategory.Application, ex);
				throw;
			}
		}

		public bool ValidSpinEditValue(SpinEdit aSpinEdit, out string aErrMsg)
		{
			try
			{
				// Checks the current value against the editor's own Min and Max. When the value is
				// out of range, it logs a warning, moves focus to the editor so the user sees it,
				// and returns false with the resource message.
				if ((aSpinEdit.Value < aSpinEdit.Properties.MinValue)
					|| (aSpinEdit.Value > aSpinEdit.Properties.MaxValue))
				{
					aErrMsg = rcPreference.InputIsOutOfBound;
					TBaseLogMessage.SendWarning(LogCategory.Application, aErrMsg);
					aSpinEdit.Focus();
					return false;
				}
				aErrMsg = "";
				return true;
			}
			catch (Exception ex)
			{
				TBaseLogMessage.SendException(LogCategory.Application, ex);
				throw;
			}
		}

		public void SetCheckBox(CheckEdit aCheckBox, TParaBase.ChkProp aProperty)
		{
			try
			{
				aCheckBox.Checked = aProperty.Value;
			}
			catch (Exception ex)
			{
				TBaseLogMessage.SendException(LogCategory.Application, ex);
				throw;
			}
		}

		public void UpdateCheckBox(CheckEdit aCheckBox, string aValue)
		{
			if (string.IsNullOrEmpty(aValue))
			{
				return;
			}
			// Only "T" checks the box; any other non-empty string clears it. This is a different
			// encoding from the "true" used in the XML methods.
			aCheckBox.Checked = aValue == "T";
		}

		public void UpdateCheckBox(CheckEdit aCheckBox, TParaBase.ChkProp aProperty, int aLevel)
		{
			try
			{
				if (aLevel == -1 || aProperty.Predefine == "")
				{
					return;
				}

				string[] Preds = aProperty.Predefine.Split(',');
				// Predefine entries use the same "T" encoding, chosen by aLevel as in
				// UpdateSpinEdit.
				aCheckBox.Checked = Preds[aLevel] == "T";
			}
			catch (Exception ex)
			{
				TBaseLogMessage.SendException(LogCategory.Application, ex);
				throw;
			}
		}

		/// <summary>
		/// The radio group doesn't have "value" of each item, DO NOT CALL this function !!!!
		/// </summary>
		/// <param name="aRadioGroup"></param>
		/// <param name="aProperty"></param>
		public void SetRadioGroup(RadioGroup aRadioGroup, TParaBase.RadProp aProperty)
		{
			try
			{
				// The index from GetItemIndexByValue is assigned directly, with no check for a
				// missing match.
				aRadioGroup.SelectedIndex = aRadioGroup.Properties.Items.GetItemIndexByValue(aProperty.Value.ToString());
			}
			catch (Exception ex)
			{
				TBaseLogMessage.SendException(LogCategory.Application, ex);
				throw;
			}
		}

		public void UpdateRadioGroup(RadioGroup aRadioGroup, string aValue)
		{
			if (string.IsNullOrEmpty(aValue))
			{
				return;
			}
			// Selection is by item value, not by index as in the XML methods.
			aRadioGroup.SelectedIndex = aRadioGroup.Properties.Items.GetItemIndexByValue(aValue);
		}

		public void UpdateRadioGroup(RadioGroup aRadioGroup, TParaBase.RadProp aProperty, int aLevel)
		{
			try
			{
				if (aLevel == -1 || aProperty.Predefine == "")
				{
					return;
				}

				string[] Preds = aProperty.Predefine.Split(',');
				// The Predefine entry chosen by aLevel is matched against item values, as in
				// UpdateRadioGroup.
				aRadioGroup.SelectedIndex = aRadioGroup.Properties.Items.GetItemIndexByValue(Preds[aLevel]);
			}
			catch (Exception ex)
			{
				TBaseLogMessage.SendException(LogCategory.Application, ex);
				throw;
			}
		}

		public void SetComboBoxEdit(ComboBoxEdit aComboBoxEdit, TParaBase.ComboBoxProp aProperty)
		{
			try
			{
				// IndexOf returns -1 when no item matches, and that value is assigned as is.
				aComboBoxEdit.SelectedIndex = aComboBoxEdit.Properties.Items.IndexOf(aProperty.Value);
			}
			catch (Exception ex)
			{
				TBaseLogMessage.SendException(LogCategory.Application, ex);
				throw;
			}
		}

		public void UpdateComboBoxEdit(ComboBoxEdit aComboBoxEdit, string aValue)
		{
			if (string.IsNullOrEmpty(aValue))
			{
				return;
			}
			// The string is matched against the combo's items; a string that is not among them
			// gives index -1.
			aComboBoxEdit.SelectedIndex = aComboBoxEdit.Properties.Items.IndexOf(aValue);
		}

		public void UpdateComboBoxEdit(ComboBoxEdit aComboBoxEdit, TParaBase.ComboBoxProp aProperty, int aLevel)
		{
			try
			{
				if (aLevel == -1 || aProperty.Predefine == "")
				{
					return;
				}

				string[] Preds = aProperty.Predefine.Split(',');
				// The Predefine entry chosen by aLevel is matched against the combo's items in the
				// same way.
				aComboBoxEdit.SelectedIndex = aComboBoxEdit.Properties.Items.IndexOf(Preds[aLevel]);
			}
			catch (Exception ex)
			{
				TBaseLogMessage.SendException(LogCategory.Application, ex);
				throw;
			}
		}
		// Common Method End.

		protected void SettingForBringToFront(DelegateForBringToFront aDelegateForBringToFront, object aObjectThatIsTheRespectiveTreeListNode)
		{
			// The stored delegate wraps the caller's Invoke method, so a null argument fails here.
			// This method must run before BringSelfToFront, or the stored delegate is still null.
			FDelegateForBringToFront = new DelegateForBringToFront(aDelegateForBringToFront.Invoke);
			FObjectThatIsTheRespectiveTreeListNode = aObjectThatIsTheRespectiveTreeListNode;
		}

		protected void BringSelfToFront()
		{
			// Passes the stored object back to the owner's callback so the owner can tell which
			// panel is asking to be shown.
			FDelegateForBringToFront.Invoke(FObjectThatIsTheRespectiveTreeListNode);
		}
	}
}
