// Written for the build: no copy came with the source. One run of a DiffEngine report: Length
// items starting at SourceIndex in the source list and DestIndex in the destination list.
namespace ZenmeMex.Common
{
    internal class DiffResultSpan
    {
        public DiffResultSpanStatus Status;
        public int SourceIndex;
        public int DestIndex;
        public int Length;

        public DiffResultSpan(DiffResultSpanStatus aStatus, int aSourceIndex, int aDestIndex, int aLength)
        {
            Status = aStatus;
            SourceIndex = aSourceIndex;
            DestIndex = aDestIndex;
            Length = aLength;
        }
    }
}
