/*
 * Parameterless void delegate for wizard common button events.
 */
namespace ZenmeMex.Common
{
    public delegate void WizardCommonBtnEventHandler();
}
