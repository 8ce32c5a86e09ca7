// Stand-in for DevExpress.XtraCharts.DiagramCoordinates (DevExpress, not served): an argument and value in a diagram;
// empty when the point lay outside it.
using System;

namespace DevExpress.XtraCharts
{
    public class DiagramCoordinates
    {
        internal DiagramCoordinates() { IsEmpty = true; }

        internal DiagramCoordinates(ScaleType argumentScaleType, object argument, double numericArgument, double value)
        {
            ArgumentScaleType = argumentScaleType;
            QualitativeArgument = argument as string ?? Convert.ToString(argument);
            NumericalArgument = numericArgument;
            DateTimeArgument = argument is DateTime d ? d : DateTime.MinValue;
            NumericalValue = value;
        }

        public bool IsEmpty { get; private set; }
        public ScaleType ArgumentScaleType { get; private set; }
        public string QualitativeArgument { get; private set; }
        public double NumericalArgument { get; private set; }
        public DateTime DateTimeArgument { get; private set; }
        public double NumericalValue { get; private set; }
    }
}
