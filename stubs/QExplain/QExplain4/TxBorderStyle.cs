// Stand-in for the QExplain4 ActiveX plan viewer's type library (the maker's COM control, not served): border styles.
namespace QExplain4
{
    public enum TxBorderStyle { bsNone, bsSingle }
}
