// Stand-in for the QExplain4 ActiveX plan viewer's type library (the maker's COM control, not served): the editor of
// the plan columns' properties.
namespace QExplain4
{
    public interface IPropertyEditor
    {
        void InitalizeProperties(string columnsXml, bool reset);
        void SetTheParent(uint parentHandle);
        void SetSize(int width, int height);
        void MakeVisible();
        string GetPropertyResults();
    }
}
