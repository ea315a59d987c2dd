using System.ComponentModel;
using System.Web.UI.WebControls;
namespace eWebEditorControl
{
    /// <summary>
    /// The eWebEditor web control; at design time eWebEditorDesigner renders it.
    /// </summary>
    [Designer(typeof(eWebEditorDesigner))]
    public class eWebEditor : WebControl
    {
    }
}
