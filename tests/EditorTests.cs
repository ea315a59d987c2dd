using System.Web.UI.WebControls;
using eWebEditorControl;
using Xunit;

namespace Sytavex.Tests
{
    public class EditorTests
    {
        [Fact]
        public void DesignTimeHtmlIsAnIframeOfTheControlsSize()
        {
            eWebEditor editor = new eWebEditor { ID = "editor", Width = Unit.Pixel(300), Height = Unit.Pixel(200) };

            Assert.Equal("<iframe scrolling='no' frameborder='no' width='300px' height='200px' style='border: solid 1px #999999;font-size: 0px; line-height: 0px;'></iframe>", DesignerHost.GetDesignTimeHtml(editor));
        }
    }
}
