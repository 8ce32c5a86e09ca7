namespace ZenmeMex.Common
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Diagnostics.CodeAnalysis;
	using System.Drawing;
	using System.Globalization;
	using System.Linq;
	using System.Reflection;
	using System.Resources;
	using System.Text;
	using System.Threading;
	using System.Windows.Forms;
	using ActiproSoftware.UIStudio.Dock;
	using DevExpress.XtraBars;
	using DevExpress.XtraEditors;
	using DevExpress.XtraGrid;
	using DevExpress.XtraRichEdit;
	using DevExpress.XtraTab;
	using DevExpress.XtraTreeList;

	/// <summary>
	/// Use this class to debug and investigate DX control layout issues, for example:
	/// 1. Auto layout length issues when the size of control changes
	/// 2. Font size overflow issues when the font couldn't be alter easily
	/// 3. Language/culture abnormal description related issues
	/// 4. Look and feel customized color related issues
	/// 
	/// To activate:
	/// 1. Call Activate() at application startup
	/// 2. Build the project in any build config that contains "DEBUG" symbol, such as Debug_Core, etc.
	/// 3. Start the DEBUG build out with a debugger attached (This class will only take effect under the DEBUG set, this is guaranteed by the [Conditional("DEBUG")]) /!\
	/// 4. Turn on Scroll Lock if your keyboard has it, this gate will avoid conflicts with some native app hot key setting, i.e. VSCODE g+w, etc.
	/// 5. Use the following keys to find out layout issues on relevant controls
	///	
	///		a. Numpad + - (Larger,smaller font on the window you are focusing on)
	///		b. Numpad Enter  (Restore font size)
	///		c. F3 (Switch culture to English-US)
	///		d. F4 (Switch culture to Chinese-CN)
	///		e. F7 (Mess up the appearance on the window you are focusing on, for customization color testing)
	///		f. F8 (Restore the messed up color above)		
	///		g. F9 (Show current windows length,font,color information in the debugger output for the control selected by *CLICK*)
	///		h. Pause (Break into the debugger to continue in-person investigation)
	///		i. F11 (Change mouse drag screen capture color, default=Green)
	///		j. F12 (Print Screen the selected control or the dragged area, to the clipboard and a temp folder)
	///		k. Numpad 2 / 0 / 1 (Double, randomize, restore the text length)
	///		
	/// 6. In the logged information, "-" means the property is not available under this type of control
	///
	/// </summary>
	/// 
	public static class DebugLayout
	{
		/// <summary>
		/// The call is compiled away unless DEBUG is defined, so release builds never install the
		/// filter.
		/// </summary>
		[Conditional("DEBUG")]
		public static void Activate()
		{
			Application.AddMessageFilter(KeyHookFilter.Instance);
		}
		private enum ActionKind
		{
			None,
			FontBackup,
			LengthDouble,
			LengthRandom,
			LengthRestore,
			FontIncrease,
			FontDecrease,
			FontRestore,
			AppearanceSet,
			AppearanceRestore,
			CultureEnglish,
			CultureChinese,
			TargetSelect,
			TargetInfo,
			DebuggerBreak,
			PrintScreen,
			PrintScreenRectColor,            
		}

		private const int WM_KEYDOWN = 0x0100;
		private const int WM_MOUSEMOVE = 0x0200;
		private const int WM_LEFTMOUSEDOWN = 0x0201;
		/// <summary>
		/// Only key presses, left button presses and mouse moves reach Handle. All other messages
		/// pass straight through.
		/// </summary>
		private static List<int> RelevantMessage = new List<int> { WM_KEYDOWN, WM_MOUSEMOVE, WM_LEFTMOUSEDOWN }; // when turn on hook on, only relevant messages can be taken into account down here, to handle

		// offset of the font size
		private static int OverallFontSizeOffset = 0;
		private static Random Random = new Random(DateTime.Now.Millisecond);
		private static Dictionary<string, MemberInfo> DictMemberInfo = new Dictionary<string, MemberInfo>();
		private static Dictionary<string, List<FieldInfo>> DictFieldInfo = new Dictionary<string, List<FieldInfo>>();

		// backup of the original font
		private static Dictionary<object, Dictionary<string, object>> DictFontAndUseFontBackup = new Dictionary<object, Dictionary<string, object>>();
		private static Dictionary<object, Dictionary<string, object>> DictTextBackup = new Dictionary<object, Dictionary<string, object>>();
		private static Dictionary<object, Dictionary<string, object>> DictAppearanceBackup = new Dictionary<object, Dictionary<string, object>>();
		private static int countKnownColor = Enum.GetNames(typeof(KnownColor)).Length;

		private static CultureInfo CultureEnglish = new CultureInfo("en-US");
		private static CultureInfo CultureChinese = new CultureInfo("zh-CN");

		// inspected control (selected by mouse click)
		private static Control Target;

		private static Point MouseDragStart = default(Point);
		private static Point MouseDragEnd = default(Point);
		private static int PrintScreenRectColor = 0;

		private static bool Handle(ref Message m)
		{
			bool intercept = false;
			try
			{
				ActionKind action = ActionKind.None;
				Keys key = (Keys)(int)m.WParam;



				// scroll down to see debug options list
				if (m.Msg == WM_KEYDOWN)
				{
					if (key == Keys.Add)
					{
						action = ActionKind.FontIncrease; intercept = true;
					}
					else if (key == Keys.Subtract)
					{
						action = ActionKind.FontDecrease; intercept = true;
					}
					else if (key == Keys.Return)
					{
						action = ActionKind.FontRestore; intercept = true;
					}
					else if (key == Keys.NumPad2)
					{
						action = ActionKind.LengthDouble; intercept = true;
					}
					else if (key == Keys.NumPad1)
					{
						action = ActionKind.LengthRestore; intercept = true;
					}
					else if (key == Keys.NumPad0)
					{
						action = ActionKind.LengthRandom; intercept = true;
					}
					else if (key == Keys.F3)
					{
						action = ActionKind.CultureEnglish; intercept = true;
					}
					else if (key == Keys.F4)
					{
						action = ActionKind.CultureChinese; intercept = true;
					}
					else if (key == Keys.F7)
					{
						action = ActionKind.AppearanceSet; intercept = true;
					}
					else if (key == Keys.F8)
					{
						action = ActionKind.AppearanceRestore; intercept = true;
					}
					else if (key == Keys.F9)
					{
						action = ActionKind.TargetInfo; intercept = true;
					}
					else if (key == Keys.F11)
					{
						action = ActionKind.PrintScreenRectColor; intercept = true;
					}
					else if (key == Keys.F12)
					{
						action = ActionKind.PrintScreen; intercept = true;
					}
					else if (key == Keys.Pause)
					{
						action = ActionKind.DebuggerBreak; intercept = true;
					}
				}
				else
				{
					if (m.Msg == WM_LEFTMOUSEDOWN)
					{
						action = ActionKind.TargetSelect;
						// A left press starts a new drag and clears the old end. F12 then captures
						// the control unless the mouse is moved with the button held.
						MouseDragStart = Control.MousePosition;
						MouseDragEnd = default(Point);
					}
					else if (m.Msg == WM_MOUSEMOVE)
					{
						// only when mouse is moving and left mouse is down, update the end
						if (Control.MouseButtons == MouseButtons.Left)
						{
							MouseDragEnd = Control.MousePosition;
						}
						else
						{
							// Moving with the button up clears the drag, so only a drag that is
							// still held or just released counts for the capture.
							MouseDragStart = default(Point);
							MouseDragEnd = default(Point);
						}
					}
				}

				if (action != ActionKind.None)
				{
					intercept = true;

					// Resolve the hovered window handle to its managed control, then widen it to
					// the meaningful root, so keys act on the whole user control and not on a
					// native inner box.
					Control hoverRoot = Control.FromChildHandle(m.HWnd);

					Control hoverRootMeaningful = FindMeaningfulRoot(hoverRoot);
					// TargetSelect keeps the clicked control as chosen. For any other action, if
					// the mouse now hovers outside the root that holds the current target, the
					// target jumps to the hovered control. This way the keys act on the window
					// under the mouse.
					if (action != ActionKind.TargetSelect && !(hoverRootMeaningful.Contains(Target))) // TargetSelect -> the left mouse button is selecting/switching, so we do not interfere, in other cases only when mouse hovering is not belonged to target then, we switch the focus automatically
					{
						Target = hoverRoot;
						Log("Target force switched: " + IdentityString(Target));
					}
					// Target can only be null before the first click or switch, so the hovered
					// control stands in for it.
					Control target = Target ?? hoverRoot;
					Control meaningfulRoot = FindMeaningfulRoot(target);

					switch (action)
					{
						case ActionKind.LengthDouble:
						case ActionKind.LengthRandom:
						case ActionKind.LengthRestore:
						case ActionKind.FontIncrease:
						case ActionKind.FontDecrease:
						case ActionKind.FontRestore:
						case ActionKind.AppearanceSet:
						case ActionKind.AppearanceRestore:
							{
								// The whole tree is changed under one SuspendLayout, so layout
								// runs once at ResumeLayout and not after every font or text set.
								meaningfulRoot.SuspendLayout();
								switch (action)
								{
									case ActionKind.FontIncrease:
										OverallFontSizeOffset++;
										// The FontBackup pass only records each original font into
										// DictFontAndUseFontBackup. The next pass then scales from
										// those originals, so repeated presses do not compound.
										// With offset 2, a 9pt font becomes 13pt, not 9+2+4.
										ChangeFont(meaningfulRoot, ActionKind.FontBackup, restore: false);
										ChangeFont(meaningfulRoot, action, restore: false);
										break;
									case ActionKind.FontDecrease:
										OverallFontSizeOffset--;
										ChangeFont(meaningfulRoot, ActionKind.FontBackup, restore: false);
										ChangeFont(meaningfulRoot, action, restore: false);
										break;
									case ActionKind.FontRestore:
										OverallFontSizeOffset = 0;
										// Restore writes the backed-up originals back first. Only
										// then are the backups cleared, so the next change backs
										// up the restored values again.
										ChangeFont(meaningfulRoot, action, restore: true);
										DictFontAndUseFontBackup.Clear();
										break;
									case ActionKind.LengthDouble:
										ChangeText(meaningfulRoot, action, restore: false);
										break;
									case ActionKind.LengthRandom:
										ChangeText(meaningfulRoot, action, restore: false);
										break;
									case ActionKind.LengthRestore:
										ChangeText(meaningfulRoot, action, restore: true);
										DictTextBackup.Clear();
										break;
									case ActionKind.AppearanceSet:
										ChangeAppearance(meaningfulRoot, action, restore: false);
										break;
									case ActionKind.AppearanceRestore:
										ChangeAppearance(meaningfulRoot, action, restore: true);
										DictAppearanceBackup.Clear();
										break;
								}
								meaningfulRoot.ResumeLayout();
								LogFontText(meaningfulRoot, action);
							}
							break;
						case ActionKind.CultureEnglish:
							{
								Thread.CurrentThread.CurrentUICulture = CultureEnglish;
								ChangeCulture(meaningfulRoot);
							}
							break;
						case ActionKind.CultureChinese:
							{
								Thread.CurrentThread.CurrentUICulture = CultureChinese;
								ChangeCulture(meaningfulRoot);
							}
							break;
						case ActionKind.TargetSelect:
							{
								// Selection still passes the click on. Every other handled key is
								// swallowed, so the application never sees it.
								intercept = false; // let the click go on to the application
								Target = hoverRoot;
								Log("Target selected: " + IdentityString(Target));
							}
							break;
						case ActionKind.TargetInfo:
							{
								LogLayout(meaningfulRoot, target);
							}
							break;
						case ActionKind.DebuggerBreak:
							{
								LogLayout(meaningfulRoot, target);
								Debugger.Break();
							}
							break;
						case ActionKind.PrintScreen:
							{
								PrintScreen(meaningfulRoot, target);
							}
							break;
						case ActionKind.PrintScreenRectColor:
							{
								SwitchPrintScreenRectColor();
							}
							break;
					}
				}

				return intercept;
			}
			catch (Exception)
			{
				return intercept;
			}
		}

		private static void PrintScreen(Control root, Control control)
		{
			try
			{
				// temp folder, will create if it doesn't exists.
				var path = System.IO.Path.GetTempPath();
				var name = typeof(DebugLayout).Name;
				path = System.IO.Path.Combine(path, name);
				if (!System.IO.Directory.Exists(path))
				{
					System.IO.Directory.CreateDirectory(path);
				}

				// file name from the current time
				var fileName = Convert.ToString(DateTime.Now.Ticks, 16) + ".png";

				// grab the rectangle around the entire control by some extra distance,
				// no need, but keeps the tooltip in the image, as well as the entire control
				int extra = 10;
				int outlineMargin = 3;
				Rectangle rect;
				Rectangle rect2;
				Point origin;


				// default(Point) means "no drag". A drag that starts or ends exactly at screen
				// (0,0) is therefore treated as no drag.
				if (MouseDragStart != default(Point) && MouseDragEnd != default(Point))
				{
					extra = 150;

					// Normalise the two corners so a drag in any direction gives a positive size.
					// Both points are already in screen coordinates, so no conversion is needed.
					Point p1 = new Point(Math.Min(MouseDragStart.X, MouseDragEnd.X), Math.Min(MouseDragStart.Y, MouseDragEnd.Y));
					Point p2 = new Point(Math.Max(MouseDragStart.X, MouseDragEnd.X), Math.Max(MouseDragStart.Y, MouseDragEnd.Y));
					rect = new Rectangle(p1.X, p1.Y, p2.X - p1.X, p2.Y - p1.Y);
					// rect2 is the outline in bitmap coordinates. It starts at (0,0) before the
					// offset by extra below.
					rect2 = new Rectangle(default(Point), rect.Size);
					rect.Inflate(extra, extra);
					origin = rect.Location;
				}
				else
				{
					extra = 100;

					var controlBounds = control.Bounds;
					if (control is GroupControl)
					{
						// The caption bounds are read from a non-public DevExpress field. If the
						// field is absent or holds another type, the full control bounds are kept.
						var viewInfoField = typeof(PanelControl).GetField("viewInfo", BindingFlags.NonPublic | BindingFlags.Instance); // the field holds a DevExpress.Utils.Drawing.GroupObjectInfoArgs at runtime
						var fieldOfGroup = control as GroupControl;
						if (viewInfoField.GetValue(fieldOfGroup) is DevExpress.Utils.Drawing.GroupObjectInfoArgs viewInfoOfGroup) // only the caption area of the group
						{
							controlBounds = new Rectangle(controlBounds.Location, viewInfoOfGroup.CaptionBounds.Size);
						}
					}

					rect = controlBounds;
					rect2 = new Rectangle(default(Point), rect.Size);
					rect2.Inflate(outlineMargin, outlineMargin);
					rect.Inflate(extra, extra);
					// Control.Bounds is relative to the parent's client area, so the parent
					// converts it to screen coordinates. A control with no parent throws here, and
					// the outer catch ends the capture silently.
					origin = control.Parent.PointToScreen(rect.Location);
				}


				// Shift the outline by the same margin the capture rect was inflated by. For
				// example, a 200x30 control with extra 100 gives a 400x230 bitmap with the outline
				// at (97,97), 206x36 in size.
				rect2.Offset(extra, extra);


				// grab the image from the entire screen as above using CopyFromScreen
				using (var bitmap = new Bitmap(rect.Width, rect.Height))
				using (var g = Graphics.FromImage(bitmap))
				using (var pen = new Pen(GetPrintScreenRectColor(), 2))
				{
					// Capturing from the screen keeps tooltips and popups that sit over the
					// control in the image. It also includes any window that covers it.
					g.CopyFromScreen(origin, default(Point), rect.Size);

					// draw the outline
					g.DrawRectangle(pen, rect2);

					// save to the file
					bitmap.Save(System.IO.Path.Combine(path, fileName), System.Drawing.Imaging.ImageFormat.Png);

					// save to the clipboard
					System.Windows.Forms.Clipboard.SetImage(bitmap);
				}

				Log("Screenshot saved to clipboard and " + path);
			}
			catch
			{
			}
		}

		private static Color GetPrintScreenRectColor()
		{

			// The colour cycles through four states, one per F11 press. The fourth state is
			// Transparent, which draws no visible outline.
			int modulor = PrintScreenRectColor % 4;
			Color color;
			switch (modulor)
			{
				case 0:
					color = Color.Lime;
					break;
				case 1:
					color = Color.Red;
					break;
				case 2:
					color = Color.Blue;
					break;
				default:
					color = Color.Transparent;
					break;
			}

			return color;
		}

		private static void SwitchPrintScreenRectColor()
		{
			PrintScreenRectColor++;
			Log("Screenshot drag rectangle color changed to: " + GetPrintScreenRectColor());
		}
		public static Control FromHandle(int handle)
		{
			Control ctrlFound = Control.FromChildHandle(new IntPtr(handle));
			return ctrlFound;
		}
		private static void LogLayout(Control root, Control control)
		{
			Control walkthruControl = control;
			List<Control> controlList = new List<Control>();
			controlList.Add(walkthruControl);
			// Walks the parents up to root. The control must lie under root, or the walk runs up
			// past the top into null.
			while (walkthruControl != root)
			{
				walkthruControl = walkthruControl.Parent;
				controlList.Add(walkthruControl);
			}

			StringBuilder sb = new StringBuilder();
			sb.AppendLine("Control tree layout info: ");
			// Reversed so the log reads from the root down to the selected control.
			controlList.Reverse();

			for (int i = 0; i < controlList.Count; i++)
			{
				walkthruControl = controlList[i];
				string identityString = IdentityString(walkthruControl);
				sb.Append(identityString.PadRight(45));
				sb.Append(PropertyString(walkthruControl, "Handle", 20));
				sb.Append(PropertyString(walkthruControl, "Width", 15));
				sb.Append(PropertyString(walkthruControl, "Height", 15));
				sb.Append(PropertyString(walkthruControl, "Dock", 15));
				sb.Append(PropertyString(walkthruControl, "AutoSize", 20));
				sb.Append(PropertyString(walkthruControl, "AutoSizeMode", 30));
				sb.Append(PropertyString(walkthruControl, "Anchor", 30));
				sb.Append(PropertyString(walkthruControl, "Left", 20));
				sb.Append(PropertyString(walkthruControl, "Top", 20));
				sb.Append(PropertyString(walkthruControl, "Right", 20));
				sb.Append(PropertyString(walkthruControl, "Bottom", 20));
				sb.Append(PropertyString(walkthruControl, "Margin", 50));
				sb.Append(PropertyString(walkthruControl, "Padding", 50));
				sb.Append(PropertyString(walkthruControl, "MaximumSize", 40));
				sb.Append(PropertyString(walkthruControl, "MinimumSize", 40));
				sb.Append(PropertyString(walkthruControl, "AutoScrollMinSize", 50));
				sb.Append(PropertyString(walkthruControl, "HorizontalScroll.Visible", 35));
				sb.Append(PropertyString(walkthruControl, "VerticalScroll.Visible", 35));
				sb.Append(PropertyString(walkthruControl, "BackColor", 50));
				// The Properties.* members are only looked up on non-System controls, such as
				// DevExpress editors.
				if (!(walkthruControl.GetType().Namespace.StartsWith("System")))
				{
					sb.Append(PropertyString(walkthruControl, "Properties.AutoWidth", 30));
					sb.Append(PropertyString(walkthruControl, "Properties.AutoHeight", 30));
				}
				// PropertyString pads to at least the width, so Substring(0, n) cuts long values
				// like Text to a fixed column.
				sb.Append(PropertyString(walkthruControl, "Text", 30).Substring(0, 30));
				sb.Append(PropertyString(walkthruControl, "Caption", 30).Substring(0, 30));
				sb.Append(PropertyString(walkthruControl, "LookAndFeel.UseDefaultLookAndFeel", 40).Substring(0, 40));
				sb.Append(PropertyString(walkthruControl, "LookAndFeel.Style", 30).Substring(0, 30));
				sb.Append(PropertyString(walkthruControl, "LookAndFeel.SkinName", 50).Substring(0, 50));
				//TableLayout Panel need this extra info to find which cell we need
				if (i + 1 < controlList.Count)
				{
					var childControl = controlList[i + 1];
					if (walkthruControl is TableLayoutPanel tableLayoutPanel)
					{
						try
						{
							// The row and column styles of the cell that holds the next control
							// down the chain are printed. A cell without a matching style throws,
							// and that part is skipped.
							var index = tableLayoutPanel.GetCellPosition(childControl);
							var row = tableLayoutPanel.RowStyles[index.Row];
							sb.AppendLine();
							sb.Append(string.Empty.PadRight(identityString.Length));
							sb.Append("(");
							sb.Append("Row:");
							sb.Append(PropertyString(row, "SizeType", 20));
							sb.Append(PropertyString(row, "Height", 20));
							var column = tableLayoutPanel.ColumnStyles[index.Column];
							sb.Append("Column:");
							sb.Append(PropertyString(column, "SizeType", 20));
							sb.Append(PropertyString(column, "Width", 0));
							sb.Append(")");
						}
						catch
						{

						}
					}
				}
				sb.AppendLine();
			}

			Log(sb.ToString());
		}

		private static string IdentityString(Control control)
		{
			if (string.IsNullOrWhiteSpace(control.Name))
			{
				return control.GetType().Name;
			}
			else
			{
				return control.Name;
			}
		}

		private static string PropertyString(object obj, string name, int space)
		{
			string pstr = string.Empty;
			if (ReflectionUtil.DotFindPropertyOrField(DictMemberInfo, obj, name, out object par, out MemberInfo mem, out object lef))
			{
				pstr = " " + name + ": " + lef;
				return pstr.PadRight(space);
			}
			else
			{
				// A member that cannot be found fills its column with '-', which is the "not
				// available" mark in the log.
				return pstr.PadRight(space, '-');
			}
		}

		private static void LogFontText(Control root, ActionKind kind)
		{
			string info = string.Empty;

			switch (kind)
			{
				case ActionKind.FontIncrease:
				case ActionKind.FontDecrease:
					{
						info = "Font size offset is now: " + OverallFontSizeOffset;
					}
					break;
				case ActionKind.FontRestore:
					{
						info = "Font size restored.";
					}
					break;
				case ActionKind.LengthDouble:
					{
						info = "Text length doubled.";
					}
					break;
				case ActionKind.LengthRandom:
					{
						info = "Text length randomized.";
					}
					break;
				case ActionKind.LengthRestore:
					{
						info = "Text restored.";
					}
					break;
				case ActionKind.AppearanceSet:
					{
						info = "Appearance changed.";
					}
					break;
				case ActionKind.AppearanceRestore:
					{
						info = "Appearance restored.";
					}
					break;
			}

			string name = root.Name;
			if (root is Form form)
			{
				name = form.Text;
			}
			else if (string.IsNullOrWhiteSpace(name))
			{
				name = root.GetType().Name;
			}

			Log(string.Format("[{0}] - {1}", name, info));
		}


		private static void Log(string str)
		{
			string tag = "[DebugLayout]";
			Debugger.Log(1, tag, tag + " - " + str + Environment.NewLine);
		}

		// The DX Control hit by Control.FromChildHandle and IsChild of DX can be very "low level" native  control, and has a very deep call stack.
		// This function help to find a proper "meaningful root" above the "low level native". 
		// For example a TextBoxMaskBox can be a native control, whose call stack is TextBoxMaskBox -> DateControl -> UCDateFilter. 
		// So that is much for meaningful when we maniplulate control like TextBoxMaskBox, as it is missing too many key properties people check when investigate layout issues, 
		// this function should search the root to the UCDateFilter  
		private static Control FindMeaningfulRoot(Control start)
		{
			Control root = start;
			do
			{
				// Stop at the top-level control.
				if (root.Parent == null)
					break;

				// stop below the modules tab container, beyond this point the parents are containers only
				if (root.Parent.Name == "ucMainModulesT")
				{
					break;
				}

				root = root.Parent;
			}
			while (true);
			return root ?? start;
		}

		private static bool HasTitledToolWindowParent(Control root)
		{
			bool destructed = root.Parent is ToolWindow tw && tw.HasTitleBar != ActiproSoftware.ComponentModel.DefaultableBoolean.False;

			return destructed;
		}

		private static bool Contains(Keys value, Keys check)
		{
			return (value & check) == check;
		}

		private static bool HasLetter(string str)
		{
			foreach (char c in str)
			{
				if (char.IsLetter(c))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// auto width enlargement for Asian language support
		/// </summary>
		private static string GenerateNewText(string oristr, ActionKind kind)
		{
			if (!string.IsNullOrWhiteSpace(oristr))
			{
				string newtext = string.Empty;

				// Text without any letter, such as numbers or symbols, is left as it is.
				if (HasLetter(oristr))
				{
					switch (kind)
					{
						case ActionKind.LengthDouble:
							{
								newtext = WrapCJK(oristr, oristr.Length);
							}
							break;
						case ActionKind.LengthRandom:
							{
								double rt = Random.NextDouble();
								// target falls in 1..2*Length. For Length 10 and rt 0.3 it is 7.
								// That is below 10, so the text is cut to its first 7 chars with
								// '[' and ']' replacing the ends, to show where it was cut.
								int target = (int)(oristr.Length * 2 * rt) + 1;

								if (target > oristr.Length)
								{
									// Longer targets pad by the difference. For Length 10 and
									// target 16, the extra count is 6.
									newtext = WrapCJK(oristr, target - oristr.Length);
								}
								else
								{
									// rt below 0.5 gives a target no longer than the original, so
									// the text is cut instead of padded.
									newtext = oristr.Substring(0, target);
									if (newtext.Length > 1)
									{
										StringBuilder sb = new StringBuilder(newtext);
										sb[0] = '[';
										sb[newtext.Length - 1] = ']';
										newtext = sb.ToString();
									}
								}
							}
							break;
						case ActionKind.LengthRestore:
							{
								newtext = oristr;
							}
							break;
						case ActionKind.FontIncrease:
						case ActionKind.FontDecrease:
							{
								// font sizes embedded in rich text content are changed in the text itself
								newtext = GenerateNewRTF(oristr, kind);
							}
							break;
						case ActionKind.FontRestore:
							{
								newtext = oristr;
							}
							break;
						default:
							{
								newtext = oristr;
							}
							break;
					}
				}
				else
				{
					newtext = oristr;
				}

				return newtext;
			}
			else
			{
				return oristr;
			}
		}

		private static string GenerateNewRTF(string rtf, ActionKind kind)
		{
			// regex works slower, i go simpler solution

			var fsi = new List<string>();
			var str = rtf;
			while (str.Length > 0)
			{
				var idx = str.IndexOf(@"\fs");
				if (idx < 0)
					break;

				// Skips past "\fs" and reads the digits that follow. A "\fs" with no digits adds
				// nothing, and the scan goes on from after it.
				str = str.Substring(idx + @"\fs".Length); // i skip the fsXX header in detection

				string si = string.Empty;
				foreach (char c in str)
				{
					if (!char.IsDigit(c))
					{
						break;
					}
					si += c;
				}

				if (si.Length > 0)
				{
					str = str.Substring(si.Length);
					fsi.Add(si);
				}
			}
			// Sorted and reversed so a longer size with the same leading digits is replaced first.
			// For example, "\fs24" is handled before "\fs2", or replacing "\fs2" would also change
			// the start of "\fs24".
			fsi.Sort();
			fsi.Reverse();

			// Each size is first swapped for a marker, then the markers get the new sizes, so a
			// new size is never changed again by a later size.
			foreach (var si in fsi)
			{
				var fs1 = @"\fs" + si;
				rtf = rtf.Replace(fs1, "\u0001" + fsi.IndexOf(si) + "\u0001");
			}

			foreach (var si in fsi)
			{
				// replace fs of different sizes					
				// RTF \fs is in half-points. GetSizeOffset is already twice the key offset and is
				// doubled again here. With offset 1, \fs18 becomes \fs22.
				var fs2 = @"\fs" + ((int.Parse(si) + (GetSizeOffset(kind) * 2)).ToString());
				rtf = rtf.Replace("\u0001" + fsi.IndexOf(si) + "\u0001", fs2);
			}

			return rtf;
		}

		#region Helper

		/// <summary>
		/// str input
		/// extra is just extra count of chars, async with str count
		/// </summary>
		private static string WrapCJK(string str, int extra)
		{
			// The extra characters are split between the two sides. extra 6 gives 1 left and 1
			// right, and extra 5 gives 1 left and 2 right. The '<' and '>' mark the ends of the
			// stretched text.
			int leftPaddingCount = (extra / 2) / 2;
			int rightPadingCount = leftPaddingCount + (extra % 2);
			return "<" + string.Empty.PadRight(leftPaddingCount, '中') + str + string.Empty.PadRight(rightPadingCount, '中') + ">";
		}
		#endregion

		#region CORE

		// control: where the process is starting, root: where we return
		private static void ChangeFont(Control control, ActionKind kind, bool restore, bool parentPerformed = false)
		{
			if (!FontExcludeSelfAndChild(control))
			{
				control.SuspendLayout();

				bool self = false;

				if (!FontExcludeSelf(control))
				{
					var type = control.GetType();
					var ns = type.Namespace;

					// A System control whose System parent was changed in this same pass is
					// skipped. WinForms passes the ambient Font down to children that do not set
					// their own, so changing it again would apply the offset twice.
					bool isSystemControlChild = control.Parent.GetType().Namespace.StartsWith("System") && parentPerformed;

					if (!isSystemControlChild)
					{
						self = true;
					}
					else if (!ns.StartsWith("System"))
					{
						self = true;
					}

					// Each known control family keeps its fonts in its own appearance objects, so
					// each branch names the paths that actually draw text for that type.
					if (self)
					{
						if (ns.StartsWith("System"))
						{
							ReflectionChangeFont(control, "Font", kind);
						}
						else if (control is DevExpressRichTextEdit)
						{
							ReflectionChangeText(control, "Rtf", kind);
						}
						else if (control is GroupControl)
						{
							ReflectionChangeFont(control, "AppearanceCaption.Font", kind);
						}
						else if (control is XtraTabControl)
						{
							ReflectionChangeFont(control, "AppearancePage.Header.Font", kind);
							ReflectionChangeFont(control, "AppearancePage.HeaderActive.Font", kind);
							ReflectionChangeFont(control, "AppearancePage.HeaderDisabled.Font", kind);
						}
						else if (control is TreeList)
						{
							ReflectionChangeFont(control, "Appearance.HeaderPanel.Font", kind);
							ReflectionChangeFont(control, "Appearance.Row.Font", kind);
							ReflectionChangeFont(control, "Appearance.EvenRow.Font", kind);
							ReflectionChangeFont(control, "Appearance.OddRow.Font", kind);
							ReflectionChangeFont(control, "Appearance.FocusedRow.Font", kind);
						}
						else if (control is GridControl)
						{
							ReflectionChangeFont(control, "MainView.Appearance.HeaderPanel.Font", kind);
							ReflectionChangeFont(control, "MainView.Appearance.Row.Font", kind);
							ReflectionChangeFont(control, "MainView.Appearance.EvenRow.Font", kind);
							ReflectionChangeFont(control, "MainView.Appearance.OddRow.Font", kind);
							ReflectionChangeFont(control, "MainView.Appearance.GroupRow.Font", kind);
							ReflectionChangeFont(control, "MainView.Appearance.FocusedRow.Font", kind);
						}
						else if (type.Name == "DateNavigator") // matched by type name
						{
							ReflectionChangeFont(control, "AppearanceCalendar.Font", kind);
							ReflectionChangeFont(control, "AppearanceHeader.Font", kind);
							ReflectionChangeFont(control, "AppearanceWeekNumber.Font", kind);
						}
						else if (control is DevExpress.XtraCharts.ChartControl)
						{
							control.SuspendLayout();

							ReflectionChangeFont(control, "Legend.Font", kind);

							// Chart titles, series labels and axes are collections, so each item's
							// font is changed one at a time.
							foreach (var title in ReflectionUtil.IndexerItems(DictMemberInfo, control, "Titles"))
							{
								ReflectionChangeFont(title, "Font", kind);
							}

							foreach (var series in ReflectionUtil.IndexerItems(DictMemberInfo, control, "Series"))
							{
								ReflectionChangeFont(series, "Label.Font", kind);
							}

							var axes = new List<object>();
							object par;
							MemberInfo mem;
							object lef;
							if (ReflectionUtil.DotFindPropertyOrField(DictMemberInfo, control, "Diagram.AxisX", out par, out mem, out lef))
							{
								axes.Add(lef);
							}
							par = null; mem = null; lef = null;
							if (ReflectionUtil.DotFindPropertyOrField(DictMemberInfo, control, "Diagram.AxisY", out par, out mem, out lef))
							{
								axes.Add(lef);
							}
							axes.AddRange(ReflectionUtil.IndexerItems(DictMemberInfo, control, "Diagram.SecondaryAxesX"));
							axes.AddRange(ReflectionUtil.IndexerItems(DictMemberInfo, control, "Diagram.SecondaryAxesY"));
							foreach (var axis in axes)
							{
								ReflectionChangeFont(axis, "Label.Font", kind);
								ReflectionChangeFont(axis, "Title.Font", kind);
								foreach (var constLine in ReflectionUtil.IndexerItems(DictMemberInfo, axis, "ConstantLines"))
								{
									ReflectionChangeFont(constLine, "Title.Font", kind);
								}
							}

							control.ResumeLayout();
						}
						else if (control is BreadCrumbButton)
						{
							ReflectionChangeFont(control, "DropDownButton.Appearance.Font", kind);
							ReflectionChangeFont(control, "TextButton.Appearance.Font", kind);
							ReflectionChangeFont(control, "Properties.View.Appearance.Row.Font", kind);
							ReflectionChangeFont(control, "Properties.AppearanceDisabled.Font", kind);
							ReflectionChangeFont(control, "Properties.AppearanceDropDown.Font", kind);
							ReflectionChangeFont(control, "Properties.AppearanceFocused.Font", kind);
							ReflectionChangeFont(control, "Properties.AppearanceReadOnly.Font", kind);
							ReflectionChangeFont(control, "Properties.Appearance.Font", kind);
							ReflectionChangeFont(control, "Font", kind);
						}
						else
						{
							ReflectionChangeFont(control, "Font", kind);
							if (ns.StartsWith("DevExpress"))
							{
								ReflectionChangeFont(control, "Properties.Appearance.Font", kind);
								ReflectionChangeFont(control, "Properties.AppearanceDropDown.Font", kind);
								ReflectionChangeFont(control, "Properties.AppearanceDisabled.Font", kind);
								ReflectionChangeFont(control, "Properties.AppearanceFocused.Font", kind);
								ReflectionChangeFont(control, "Properties.AppearanceReadOnly.Font", kind);
							}
							else if (IsOurNamespace(ns)) // our top menu
							{
								foreach (var fieldInfo in ReflectionUtil.GetDeclaredFieldsByType(DictFieldInfo, control, typeof(Bar)))
								{
									ReflectionChangeFont(control, fieldInfo.Name + ".BarAppearance.Normal.Font", kind);
									ReflectionChangeFont(control, fieldInfo.Name + ".BarAppearance.Disabled.Font", kind);
									ReflectionChangeFont(control, fieldInfo.Name + ".BarAppearance.Hovered.Font", kind);
									ReflectionChangeFont(control, fieldInfo.Name + ".BarAppearance.Pressed.Font", kind);
								}
							}
						}
					}
				}

				// Go on to the child
				foreach (var obj in control.Controls)
				{
					// self tells each child whether this control's font was changed. That drives
					// the System-child skip above.
					ChangeFont((Control)obj, kind, restore, self);
				}

				control.ResumeLayout();
			}
		}

		private static void ChangeText(Control control, ActionKind kind, bool restore)
		{
			if (!TextExcludeSelfAndChild(control))
			{
				control.SuspendLayout();

				var ns = control.GetType().Namespace;

				// Go on to the child
				foreach (var obj in control.Controls)
				{
					// Children are changed before the control itself. Container captions therefore
					// change after their contents.
					ChangeText((Control)obj, kind, restore);
				}

				if (!TextExcludeSelf(control))
				{
					// A control with a SelectedIndex member is treated as a list editor. Its item
					// descriptions are changed instead of its Text.
					if (ReflectionUtil.DotFindPropertyOrField(DictMemberInfo, control, "SelectedIndex", out object par, out MemberInfo mem, out object lef))
					{
						foreach (var item in ReflectionUtil.IndexerItems(DictMemberInfo, control, "Properties.Items"))
						{
							ReflectionChangeText(item, "Description", kind);
						}
					}
					else
					{
						ReflectionChangeText(control, "Text", kind);
						ReflectionChangeText(control, "Caption", kind);

						if (IsOurNamespace(ns))
						{
							// Bars declared as fields of our own controls are walked, so the
							// captions of top menu items change too.
							foreach (var fieldInfo in ReflectionUtil.GetDeclaredFieldsByType(DictFieldInfo, control, typeof(Bar)))
							{
								if (ReflectionUtil.DotFindPropertyOrField(DictMemberInfo, control, fieldInfo.Name, out object par2, out MemberInfo mem2, out object lef2))
								{
									foreach (var item in ReflectionUtil.IndexerItems(DictMemberInfo, lef2, "ItemLinks"))
									{
										ReflectionChangeText(item, "Caption", kind);
									}
								}
							}
						}
					}
				}
				control.ResumeLayout();
			}
		}

		private static void ChangeAppearance(Control control, ActionKind kind, bool restore)
		{
			control.SuspendLayout();

			var ns = control.GetType().Namespace;

			// Go on to the child
			foreach (var obj in control.Controls)
			{
				ChangeAppearance((Control)obj, kind, restore);
			}

			// Only BackColor is changed here. Colours set through other appearance objects stay as
			// they are.
			ReflectionChangeAppearance(control, "BackColor", kind);

			control.ResumeLayout();
		}

		private static void ChangeCulture(Control root)
		{
			Log(Thread.CurrentThread.CurrentUICulture.ToString());

			TCommon.SuspendLayoutCascade(root);
			ChangeCultureCore(root);
			TCommon.ResumeLayoutCascade(root);
		}

		private static void ChangeCultureCore(Control control)
		{
			var type = control.GetType();
			var ns = type.Namespace;

			// The resource manager for this control's type reads the resources for the current UI
			// culture, which was set just before this call.
			var crm = new ComponentResourceManager(type);

			if (IsOurNamespace(ns))
			{
				foreach (var fieldInfo in ReflectionUtil.GetDeclaredFieldsByType(DictFieldInfo, control, typeof(object)))
				{
					var fns = fieldInfo.FieldType.Namespace;
					var fieldValue = fieldInfo.GetValue(control);

					if (fieldInfo.FieldType.IsClass)
					{
						// Each field is looked up by its field name, which is the key the designer
						// uses in the resources.
						TryApplyResources(crm, fieldValue, fieldInfo.Name);

						if (fns.StartsWith("DevExpress"))
						{


							var name = string.Empty;

							if (ReflectionUtil.DotFindPropertyOrField(DictMemberInfo, fieldValue, "Properties", out object par, out MemberInfo mem, out object lef))
							{
								foreach (var proField in ReflectionUtil.GetDeclaredFieldsByType(DictFieldInfo, lef, typeof(object)))
								{
									if (proField.FieldType == typeof(string))
									{
										try
										{
											string pname = string.Empty;
											var sender = fieldValue as Control;
											if (sender != null)
											{
												pname = sender.Name;
											}
											else
											{
												pname = control.Name;
											}
											// DevExpress editor property strings are tried as
											// "name.Properties.field". If that fails, the
											// title-cased field name is tried. An empty or missing
											// result keeps the current value.
											var str = crm.GetString(pname + ".Properties." + proField.Name);
											if (str == null)
											{
												str = crm.GetString(pname + ".Properties." + CultureInfo.InvariantCulture.TextInfo.ToTitleCase((proField.Name)));
											}
											if (!string.IsNullOrWhiteSpace(str))
											{
												proField.SetValue(lef, str);
											}
										}
										catch (Exception)
										{
											// do nothing
										}
									}
								}
							}
						}
					}
				}
				// "$this" is the resource key for the control itself, such as its own Text and
				// size.
				TryApplyResources(crm, control, "$this");
			}
			// Child controls are visited whatever their namespace, so our controls nested inside
			// system or DevExpress containers are still localised.
			foreach (var obj in control.Controls)
			{
				ChangeCultureCore((Control)obj);
			}
		}

		private static void TryApplyResources(ComponentResourceManager crm, object o, string name)
		{
			try
			{
				if (o != null)
				{
					crm.ApplyResources(o, name);
				}
			}
			catch (MissingManifestResourceException)
			{
				// do not care missing resource
			}
			catch (Exception)
			{
				// do nothing
			}
		}

		private static bool FontExcludeSelfAndChild(Control c)
		{
			// A TextBoxMaskBox and all its children are skipped. Its owning editor's font is
			// changed instead.
			if (c is TextBoxMaskBox)
				return true;
			return false;
		}

		private static bool TextExcludeSelfAndChild(Control c)
		{
			// LookUpEdit texts are left alone, and so are the texts of its children.
			if (c is LookUpEdit)
			{
				return true;
			}

			if (c is TextBoxMaskBox)
				return true;
			return false;
		}

		private static bool FontExcludeSelf(Control control)
		{
			// The form's own font is skipped, though its children are still visited.
			if (control is Form)
				return true;
			else
			{
				return false;
			}
		}
		private static bool TextExcludeSelf(Control control)
		{
			return false;
		}

		/// <summary>
		/// Backups are keyed by the object reference and then by the member path. Only the first
		/// value ever seen is kept, and that one is returned every time. This keeps each change
		/// based on the original until the dictionary is cleared on restore.
		/// </summary>
		private static object EnsureBackup(Dictionary<object, Dictionary<string, object>> Dict, object c, string name, object value)
		{
			Dictionary<string, object> fieldDictionary;
			if (!Dict.TryGetValue(c, out fieldDictionary))
			{
				fieldDictionary = new Dictionary<string, object>();
				Dict[c] = fieldDictionary;
			}
			object fieldValue;
			if (!fieldDictionary.TryGetValue(name, out fieldValue))
			{
				fieldValue = value;
				fieldDictionary[name] = value;
			}
			return fieldValue;
		}

		private static void ReflectionChangeText(object obj, string name, ActionKind kind)
		{
			if (ReflectionUtil.DotFindPropertyOrField(DictMemberInfo, obj, name, out object par, out MemberInfo mem, out object lef))
			{
				if (ReflectionUtil.CanSet(mem))
				{
					try
					{
						var str = lef as string;
						if (str != null)
						{
							// New text is always built from the backed-up original, not from the
							// current text. Pressing NumPad2 twice therefore doubles only once.
							var codec = EnsureBackup(DictTextBackup, obj, name, str) as string;
							if (codec != null)
							{
								// From calculated new text
								var newtext = GenerateNewText(codec, kind);

								//codec is the original text backed up, str is the current text
								if (!string.Equals(str, newtext))
								{
									// The set is skipped when nothing differs, which avoids
									// needless change events and relayout.
									ReflectionUtil.SetValue(mem, par, newtext);
								}
							}
						}

					}
					catch
					{
					}
				}
			}

		}

		private static void ReflectionChangeFont(object obj, string name, ActionKind kind)
		{
			int ofs = GetSizeOffset(kind);

			if (ReflectionUtil.DotFindPropertyOrField(DictMemberInfo, obj, name, out object par, out MemberInfo mem, out object lef))
			{
				if (ReflectionUtil.CanSet(mem))
				{
					try
					{
						var font = lef as Font;
						if (font != null)
						{
							var codec = EnsureBackup(DictFontAndUseFontBackup, obj, name, font) as Font;
							// A FontBackup pass stops after recording the original.
							if (codec != null && kind != ActionKind.FontBackup)
							{
								Font newFont = codec;
								if (ofs != 0)
									newFont = newFont.ToSize(Math.Max(codec.Size + ofs, 1));
								if (!newFont.Equals(font))
								{
									ReflectionUtil.SetValue(mem, par, newFont);
								}
							}
						}

					}
					catch
					{
					}
				}
			}
		}

		private static void ReflectionChangeAppearance(object obj, string name, ActionKind kind)
		{
			if (ReflectionUtil.DotFindPropertyOrField(DictMemberInfo, obj, name, out object par, out MemberInfo mem, out object lef))
			{
				if (ReflectionUtil.CanSet(mem))
				{
					try
					{
						if (lef != null && lef is Color)
						{
							Color oriCol = (Color)lef;
							Color newCol = (Color)EnsureBackup(DictAppearanceBackup, obj, name, oriCol);
							if (kind != ActionKind.AppearanceRestore)
							{
								// Every F7 press picks a fresh random known colour. F8 writes the
								// backed-up original back.
								newCol = Color.FromKnownColor((KnownColor)Random.Next(countKnownColor));
							}
							if (!newCol.Equals(oriCol))
							{
								ReflectionUtil.SetValue(mem, par, newCol);
							}
						}
					}
					catch
					{
					}
				}
			}
		}

		private static int GetSizeOffset(ActionKind kind)
		{
			int ofs = 0;
			switch (kind)
			{
				case ActionKind.FontIncrease:
				case ActionKind.FontDecrease:
					// Each key press counts as 2pt. An offset of -3 gives -6pt.
					ofs = 2 * OverallFontSizeOffset;
					break;
			}

			return ofs;
		}
		#endregion

		// namespaces that we need for handling
		private static bool IsOurNamespace(string str)
		{
			return str.StartsWith("Quest");
		}
		private class KeyHookFilter : IMessageFilter
		{
			public static KeyHookFilter Instance = new KeyHookFilter();

			public bool PreFilterMessage(ref Message m)
			{
				// The checks run in order, so Handle only runs with a debugger attached, Scroll
				// Lock on and a relevant message. Returning true stops the message from reaching
				// the application.
				return Debugger.IsAttached
				&& Control.IsKeyLocked(Keys.Scroll) // turn on scroll lock before use, take care of your computer's Scroll Lock locked status 
				&& RelevantMessage.Contains(m.Msg) // filter irrelevant message
				&& Handle(ref m);
			}
		}
	}
}
