/*
 * Declares a way to give an object a font for a given use.
 */
using System.Drawing;

namespace ZenmeMex.Common.Business
{
    public interface IUseCustomFont
    {
        void UseCustomFont(CustomFontUserType type, Font f);
    }
}
