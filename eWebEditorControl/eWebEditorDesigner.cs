/*
 * Provides the design-time preview for the eWebEditor control as an empty bordered iframe sized to
 * the control's Width and Height.
 */
using System.Web.UI.Design;
namespace eWebEditorControl
{
    public class eWebEditorDesigner : ControlDesigner
    {
        public eWebEditorDesigner()
        {
        }

        public override string GetDesignTimeHtml()
        {
            // The cast throws if the designer is attached to any other component type.
            eWebEditor eWeb = (eWebEditor)base.Component;

            return string.Format("<iframe scrolling='no' frameborder='no' width='{0}' height='{1}' style='border: solid 1px #999999;font-size: 0px; line-height: 0px;'></iframe>", eWeb.Width, eWeb.Height, eWeb.ID);
        }

    }
}
