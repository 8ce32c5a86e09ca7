/*
 * Holds one application-wide font per CustomFontUserType and pushes font changes to objects that
 * implement IUseCustomFont. Callers first register with Subscribe, which also hands them the
 * current font if one is set. SetFont stores a new regular font and passes it to every subscriber
 * of that type. The GetFont overload that takes a subscriber and the styled getters return a font
 * only to objects already subscribed for that type. Bold, underline and italic variants are built
 * from the regular font when first requested, cached, and dropped on the next SetFont so they are
 * rebuilt from the new font.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Torritix.Tuning.Common.Business
{
    /// <summary>
    /// Customer specify the Font, we will apply it in application. 
    /// </summary>
    public class BaseCustomFontUtil
    {
        /// <summary>
        /// Subscribers for each user type, held in static state shared by the whole process; an
        /// object subscribed twice sits in the list twice and is notified twice.
        /// </summary>
        private static Dictionary<CustomFontUserType, List<IUseCustomFont>> FDictObj = new Dictionary<CustomFontUserType, List<IUseCustomFont>>();
        /// <summary>
        /// Fonts keyed first by style and then by user type: the Regular map holds what SetFont
        /// stored, and the other maps hold derived copies made by GetFontOfStyle.
        /// </summary>
        private static Dictionary<FontStyle, Dictionary<CustomFontUserType, Font>> FDictFont = new Dictionary<FontStyle, Dictionary<CustomFontUserType, Font>>();

        public static Font FontDataGridDefault = new Font("Tahoma", 8.25F);
        public static Font FontReportDefault = new Font("Tahoma", 8.25F);
        public static Font FontSQLTextDefault = new Font("Courier New", 10);

        /// <summary>
        /// Creates the four style maps up front so the FDictFont[style] lookups below find a map
        /// for these styles; any other FontStyle value has no map.
        /// </summary>
        static BaseCustomFontUtil()
        {
            FDictFont[FontStyle.Regular] = new Dictionary<CustomFontUserType, Font>();
            FDictFont[FontStyle.Bold] = new Dictionary<CustomFontUserType, Font>();
            FDictFont[FontStyle.Underline] = new Dictionary<CustomFontUserType, Font>();
            FDictFont[FontStyle.Italic] = new Dictionary<CustomFontUserType, Font>();
        }

        /// <summary>
        /// subscribe like eventhandler,any changes in custom font setting will notice all subscribed objectd
        /// </summary>
        public static void Subscribe(CustomFontUserType type, IUseCustomFont arg)
        {
            List<IUseCustomFont> objs = null;
            if (!FDictObj.TryGetValue(type, out objs))
            {
                FDictObj[type] = objs = new List<IUseCustomFont>();
            }
            objs.Add(arg);

            Font f = null;
            // A new subscriber gets the current regular font at once, so it does not have to wait
            // for the next SetFont; nothing is sent if no font is set yet for this type.
            if (FDictFont[FontStyle.Regular].TryGetValue(type, out f))
            {
                arg.UseCustomFont(type, f);
            }
        }

        public static void Unsubscribe(IUseCustomFont arg)
        {
            // List.Remove drops only the first match in each list, so an object subscribed twice
            // for a type stays subscribed once after a single call.
            foreach (List<IUseCustomFont> objs in FDictObj.Values)
            {
                objs.Remove(arg);
            }
        }

        public static void SetFont(CustomFontUserType type, Font font)
        {
            FDictFont[FontStyle.Regular][type] = font;

            // Drops cached styled variants so the next GetBoldFont and similar calls rebuild them
            // from the new regular font instead of returning ones made from the old font.
            FDictFont[FontStyle.Bold].Remove(type);
            FDictFont[FontStyle.Underline].Remove(type);
            FDictFont[FontStyle.Italic].Remove(type);

            List<IUseCustomFont> objs = null;
            if (FDictObj.TryGetValue(type, out objs))
            {
                foreach (IUseCustomFont obj in objs)
                {
                    obj.UseCustomFont(type, font);
                }
            }
        }

        /// <summary>
        /// just getting the created custom font by specified user type
        /// </summary>
        public static Font GetFont(CustomFontUserType type)
        {
            Font f = null;
            FDictFont[FontStyle.Regular].TryGetValue(type, out f);
            return f;
        }

        /// <summary>
        /// get the created custom font by user type, and register the user, 
        /// so that they need not subscribe events to track each change of the custom font.
        /// </summary>
        public static Font GetFont(CustomFontUserType type, IUseCustomFont arg)
        {
            // Returns the regular font only if arg is subscribed for this type; otherwise it
            // returns null, even when a font is set.
            if (FDictObj.TryGetValue(type, out var lst)
                && lst.Contains(arg))
            {
                FDictFont[FontStyle.Regular].TryGetValue(type, out var f);
                return f;
            }

            return null;
        }

        /// <summary>
        /// get a custom font with underline, as a link label.
        /// </summary>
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

        /// <summary>
        /// computes the proper scale factor to resize a font based on an old font and its new desired font.
        /// </summary>
        public static double Scale(Font oldfont, Font newfont)
        {
            // Gives a ratio of line heights; for example, if newfont is 26 pixels high and oldfont
            // is 13, the result is 2.0.
            return newfont.GetHeight() / oldfont.GetHeight();
        }

        public static void AdjustFontSizeByScale(CustomFontUserType type, Font originalfont, ref Font newfont)
        {
            double factor = 1.0;
            // Any type other than Report and SQLTextEditor falls to the default label and is
            // scaled against the data grid default.
            switch (type)
            {
                case CustomFontUserType.DataGrid:
                default:
                    factor = Scale(FontDataGridDefault, originalfont);
                    break;
                case CustomFontUserType.Report:
                    factor = Scale(FontReportDefault, originalfont);
                    break;
                case CustomFontUserType.SQLTextEditor:
                    factor = Scale(FontSQLTextDefault, originalfont);
                    break;
            }

            // Replaces the caller's font with a resized one: if originalfont is twice the height
            // of the default for its type, a 9-point newfont becomes an 18-point font in newfont's
            // family with originalfont's style.
            newfont = new Font(newfont.FontFamily, (float)(newfont.Size * factor), originalfont.Style);
        }

        public static Font GetFontOfStyle(CustomFontUserType type, IUseCustomFont arg, FontStyle style)
        {
            if (FDictObj.TryGetValue(type, out var lst)
                     && lst.Contains(arg))
            {
                // On the first request for this style after a SetFont, the variant is created from
                // the regular font and cached; if no regular font is set, f stays null and nothing
                // is cached.
                if (!FDictFont[style].TryGetValue(type, out var f))
                {
                    var regular = GetFont(type, arg);
                    if (regular != null)
                    {
                        f = new Font(regular.FontFamily, regular.Size, style);
                        FDictFont[style][type] = f;
                    }
                }

                return f;
            }

            return null;
        }
    }
}
