/*
 * Lets a control apply a font chosen for one usage kind.
 */
using System.Drawing;

namespace Torritix.Tuning.Common.Business
{    
    public interface IUseCustomFont
    {
        void UseCustomFont(CustomFontUserType type, Font f);
    }
}
