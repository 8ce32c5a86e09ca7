/*
 * Exposes one command to the home description view, which MEF injects through the constructor;
 * each import gets a new instance.
 */
using System.ComponentModel.Composition;
using System.Windows.Input;
using ZenmeMex.SQLSvr.Applications.FindSQL.Views;
using System.Waf.Applications;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels
{
    [Export, PartCreationPolicy(CreationPolicy.NonShared)]
    internal class FindSQLDescViewModel : ViewModel<IHomeDesc>
    {
        [ImportingConstructor]
        public FindSQLDescViewModel(IHomeDesc aView)
            : base(aView)
        {
        }

        public ICommand StartFindSQLComand
        {
            get { return FStartFindSQLComand; }
            set
            {
                // Only a different command instance raises PropertyChanged, and the constant it
                // passes must equal the property name character for character.
                if (!ReferenceEquals(FStartFindSQLComand, value))
                {
                    FStartFindSQLComand = value;
                    RaisePropertyChanged(C_Prop_StartFindSQLComand);
                }
            }
        }

        private const string C_Prop_StartFindSQLComand = "StartFindSQLComand";

        private ICommand FStartFindSQLComand;
    }
}
