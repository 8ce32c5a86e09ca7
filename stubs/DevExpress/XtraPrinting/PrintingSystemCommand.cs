// Stand-in for DevExpress.XtraPrinting.PrintingSystemCommand (DevExpress, not served): the commands of a print preview.
namespace DevExpress.XtraPrinting
{
    public enum PrintingSystemCommand { ShowMarginsWizard }
}
