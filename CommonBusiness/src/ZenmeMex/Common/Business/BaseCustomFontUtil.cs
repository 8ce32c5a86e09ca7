/*
 * Keeps one user-chosen font per CustomFontUserType in static tables and pushes it to registered
 * IUseCustomFont objects. SetFont stores the regular font, drops any bold, underline or italic
 * variants made from the old font, and calls every subscriber of that type. Subscribe registers an
 * object and hands it the current font at once if one is set. The styled getters build variants
 * from the regular font on first request and cache them until the next SetFont. The scaling
 * helpers resize a font relative to the per-type defaults.
 */
using System;
using System.Drawing;
using System.Collections.Generic;

namespace ZenmeMex.Common.Business
{
    /// <summary>
    /// Keep the custom font for each CustomFontUserType
    /// </summary>
	public class BaseCustomFontUtil
	{
        #region private data structure
        /// <summary>
        /// Subscribers per type; the same object can appear in several lists, and adding it twice
        /// to one list makes it receive each SetFont call twice.
        /// </summary>
        private static Dictionary<CustomFontUserType, List<IUseCustomFont>> FDictObj = new Dictionary<CustomFontUserType, List<IUseCustomFont>>();
        /// <summary>
        /// Cache keyed first by style and then by type; the Regular entry holds fonts set through
        /// SetFont, and the other entries hold derived variants.
        /// </summary>
        private static Dictionary<FontStyle, Dictionary<CustomFontUserType, Font>> FDictFont = new Dictionary<FontStyle, Dictionary<CustomFontUserType, Font>>();
        /// <summary>
        /// Only these four styles get inner tables, so GetFontOfStyle with any other style throws
        /// KeyNotFoundException.
        /// </summary>
        static BaseCustomFontUtil()
        {
            FDictFont[FontStyle.Regular] = new Dictionary<CustomFontUserType, Font>(); 
            FDictFont[FontStyle.Bold] = new Dictionary<CustomFontUserType, Font>(); 
            FDictFont[FontStyle.Underline] = new Dictionary<CustomFontUserType, Font>(); 
            FDictFont[FontStyle.Italic] = new Dictionary<CustomFontUserType, Font>();
        }
        #endregion private data structure

        public static Font FontDataGridDefault = new Font("Tahoma", (float)8.25);
        public static Font FontReportDefault = new Font("Tahoma", (float)8.25);
        public static Font FontSQLTextDefault = new Font("Courier New", 10);

        public static void Subscribe(CustomFontUserType type, IUseCustomFont arg)
        {
            List<IUseCustomFont> objs;
            if(!FDictObj.TryGetValue(type, out objs))
                FDictObj[type] = objs = new List<IUseCustomFont>();
            objs.Add(arg);
            Font font;
            // A type with no font set yet leaves the new subscriber without a call until SetFont
            // runs.
            if (FDictFont[FontStyle.Regular].TryGetValue(type, out font))
            {
                arg.UseCustomFont(type,font);
            }
        }

        public static void Unsubscribe(IUseCustomFont arg)
        {
            // Removes the object from the list of every type, since the caller does not say which
            // types it subscribed to.
            foreach (List<IUseCustomFont> objs in FDictObj.Values)
            {
                objs.Remove(arg);
            }
        }

        public static void SetFont(CustomFontUserType type, Font font)
        {
            FDictFont[FontStyle.Regular][type] = font;
            // Cached variants were built from the previous regular font, so they are removed here
            // and rebuilt lazily from the new one.
            FDictFont[FontStyle.Bold].Remove(type);
            FDictFont[FontStyle.Underline].Remove(type);
            FDictFont[FontStyle.Italic].Remove(type);
            List<IUseCustomFont> objs;
            if (FDictObj.TryGetValue(type, out objs))
            {
                foreach (IUseCustomFont useme in objs)
                {
                    useme.UseCustomFont(type, font);
                }
            }
        }

        public static Font GetFont(CustomFontUserType type)
        {
            Font font;
            FDictFont[FontStyle.Regular].TryGetValue(type, out font);
            return font;
        }

        /// <summary>
        /// Returns null unless the object has subscribed to this type, even when a font is set.
        /// </summary>
        public static Font GetFont(CustomFontUserType type, IUseCustomFont arg)
        {
            List<IUseCustomFont> objs;
            if (FDictObj.TryGetValue(type, out objs) && objs.Contains(arg))
            {
                Font font;
                FDictFont[FontStyle.Regular].TryGetValue(type, out font);
                return font;
            }
            return null;
        }
        public static Font GetUnderlinedFont(CustomFontUserType type, IUseCustomFont arg)
        {
            return GetFontOfStyle(type, arg, FontStyle.Underline);
        }
        public static Font GetBoldFont(CustomFontUserType type, IUseCustomFont arg)
        {
            return GetFontOfStyle(type, arg, FontStyle.Bold);
        }
        public static Font GetItalicFont(CustomFontUserType type, IUseCustomFont arg)
        {
            return GetFontOfStyle(type, arg, FontStyle.Italic);
        }

        public static double Scale(Font oldfont, Font newfont)
        {
            // Ratio of line heights, e.g. a new font twice as tall as the old one gives 2.0.
            return newfont.GetHeight() / oldfont.GetHeight();
        }

        public static void AdjustFontSizeByScale(CustomFontUserType type, Font originalfont, ref Font newfont)
        {
            double scale = 1.0;
            switch (type)
            {
                case CustomFontUserType.DataGrid:
                default:
                    // Unlisted types fall through to the data grid default.
                    scale = Scale(FontDataGridDefault, originalfont);
                    break;
                case CustomFontUserType.Report:
                    scale = Scale(FontReportDefault, originalfont);
                    break;
                case CustomFontUserType.SQLTextEditor:
                    scale = Scale(FontSQLTextDefault, originalfont);
                    break;
            }
            // If originalfont is 1.5 times as tall as the type's default, a newfont of size 10
            // becomes size 15 in originalfont's style.
            newfont = new Font(newfont.FontFamily, (float)(newfont.Size * scale), originalfont.Style);
        }

        public static Font GetFontOfStyle(CustomFontUserType type, IUseCustomFont arg, FontStyle style)
        {
            List<IUseCustomFont> objs;
            if (FDictObj.TryGetValue(type, out objs) && objs.Contains(arg))
            {
                Font font;
                // A miss is filled from the regular font; if no regular font is set, nothing is
                // cached and null is returned.
                if (!FDictFont[style].TryGetValue(type, out font))
                {
                    Font font2 = GetFont(type, arg);
                    if (font2 != null)
                    {
                        font = new Font(font2.FontFamily, font2.Size, style);
                        FDictFont[style][type] = font;
                    }
                }
                return font;
            }
            return null;
        }

        public static bool Equals(Font fontA, Font fontB)
        {
            return fontA.SizeInPoints == fontB.SizeInPoints && fontA.Style == fontB.Style && fontA.Name == fontB.Name;
        }
	}
}
