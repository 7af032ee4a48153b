/*
 * Declares four direction values for laying out hosted annotation displays, and the delegate
 * signatures that edit, click, double-click and selection-change handlers use to receive
 * AnnotationDisplay instances.
 */
using System.Windows.Forms;

namespace pink.xui
{
    #region Types
    public enum AnnotationHostingLayout
    {
        TopDown,
        BottomUp,
        LeftRight,
        RightLeft
    }
    #endregion
    #region Events
    public delegate void OnEdit(AnnotationDisplay DisplayControl);
    public delegate void OnAnnotationItemClicked(AnnotationDisplay DisplayClicked);
    public delegate void OnAnnotationItemDoubleClicked(AnnotationDisplay DisplayDoubleClicked);
    public delegate void OnAnnotationSelectionChanged(AnnotationDisplay[] SelectedControls);
    public delegate void OnAnnotationItemEdit(AnnotationDisplay DisplayToEdit);
    #endregion
}
