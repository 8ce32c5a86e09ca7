// Stand-in for DevExpress.XtraEditors.Registrator.EditorClassInfo (DevExpress, not served): an editor kind: its name,
// editor type and repository item type.
using System;
using System.Drawing;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Registrator
{
    public class EditorClassInfo
    {
        public EditorClassInfo(string name, Type editorType, Type repositoryType, Type viewInfoType, DevExpress.XtraEditors.Drawing.BaseEditPainter painter, bool designTimeVisible)
            : this(name, editorType, repositoryType, viewInfoType, painter, designTimeVisible, null, null) { }

        /// <summary>
        /// The view info type, painter, design-time flag, image and accessible type are ignored in
        /// this stub, whereas DevExpress keeps them on the class info.
        /// </summary>
        public EditorClassInfo(string name, Type editorType, Type repositoryType, Type viewInfoType, DevExpress.XtraEditors.Drawing.BaseEditPainter painter, bool designTimeVisible, Image image, Type accessibleType)
        {
            Name = name; EditorType = editorType; RepositoryType = repositoryType;
        }

        public string Name { get; private set; }
        public Type EditorType { get; private set; }
        public Type RepositoryType { get; private set; }

        public RepositoryItem CreateRepositoryItem() { return (RepositoryItem)Activator.CreateInstance(RepositoryType); }
    }
}
