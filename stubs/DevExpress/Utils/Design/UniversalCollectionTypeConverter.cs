// Stand-in for DevExpress.Utils.Design.UniversalCollectionTypeConverter (DevExpress, not served): the design-time
// converter named on collection properties; the plain collection converter's behaviour.
using System.ComponentModel;

namespace DevExpress.Utils.Design
{
    public class UniversalCollectionTypeConverter : CollectionConverter
    {
    }
}
