// Stand-in for the designer host (Visual Studio's web forms designer), which is not on this
// machine. It does the host's part for one control: finds the designer named by the control's
// [Designer] attribute, attaches the control to it and asks it for its design-time HTML.
// Mono's System.Design leaves ControlDesigner's constructor and Initialize unimplemented (they
// throw NotImplementedException), so the designer is created without them and given its component
// directly, as Initialize would.
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Reflection;
using System.Runtime.Serialization;
using System.Web.UI;
using System.Web.UI.Design;

public static class DesignerHost
{
    public static string GetDesignTimeHtml(Control control)
    {
        DesignerAttribute attribute = (DesignerAttribute)TypeDescriptor.GetAttributes(control)[typeof(DesignerAttribute)];
        Type type = Type.GetType(attribute.DesignerTypeName, true);
        ControlDesigner designer = (ControlDesigner)FormatterServices.GetUninitializedObject(type);
        typeof(ComponentDesigner).GetField("_component", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(designer, control);
        return designer.GetDesignTimeHtml();
    }
}
