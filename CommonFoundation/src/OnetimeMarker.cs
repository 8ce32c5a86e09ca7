namespace ZenmeMex.Common.Foundation
{
    /// <summary>
    /// A value that starts at its initial value and may be marked once; marking it again before
    /// Reset throws DuplicateMarkException.
    /// </summary>
    public class OnetimeMarker<T>
    {
        private readonly T FInitial;
        private T FValue;
        private bool FMarked;

        public OnetimeMarker(T aInitial)
        {
            FInitial = aInitial;
            FValue = aInitial;
        }

        public T Value
        {
            get { return FValue; }
            set
            {
                if (FMarked)
                    throw new DuplicateMarkException();
                FValue = value;
                FMarked = true;
            }
        }

        public void Reset()
        {
            FValue = FInitial;
            FMarked = false;
        }

        public static implicit operator OnetimeMarker<T>(T aInitial)
        {
            return new OnetimeMarker<T>(aInitial);
        }

        public static implicit operator T(OnetimeMarker<T> aMarker)
        {
            return aMarker.FValue;
        }
    }
}
