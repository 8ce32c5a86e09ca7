// Stand-in for DevExpress.Xpf.Charts.DiagramCoordinates: the argument under a point of the diagram (IsEmpty: outside).
namespace DevExpress.Xpf.Charts
{
    public class DiagramCoordinates
    {
        public DiagramCoordinates(double aNumericalArgument, bool aIsEmpty)
        {
            NumericalArgument = aNumericalArgument; IsEmpty = aIsEmpty;
        }

        public double NumericalArgument { get; }
        public bool IsEmpty { get; }
    }
}
