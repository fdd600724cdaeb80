using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using JalvoFen.BimCore.Services.ElementProviders;
using JalvoFen.ElementExtentions.StorageClasses;
using JalvoFen.SmartBrowser.Mui;
using JalvoFen.SplitExtentions.HelperClasses;
using Xunit;

namespace JalvoFen.Tests
{
    public class SmallPartsTests
    {
        [Fact]
        public void ElementProviderGivesTheElementsOfItsClassOnEveryCall()
        {
            var doc = new Document();
            doc.AddElement(new Level { Name = "Level 1" });
            doc.AddElement(new Autodesk.Revit.DB.View { Name = "Plan" });
            var provider = new ElementsProviderOfType(typeof(Level));
            Assert.Single(provider.Provide(doc));
            doc.AddElement(new Level { Name = "Level 2" });
            Assert.Equal(new[] { "Level 1", "Level 2" }, provider.Provide(doc).ConvertAll(e => e.Name));
        }

        [Fact]
        public void LocalizedAttributeWrapsTheTextOfItsKey()
        {
            Assert.Equal("[Other]", new LocalizedAttributeSplitExtensions("labelOther", "Default", "[", "]").Description);
            Assert.Equal("Default", new LocalizedAttributeSplitExtensions("noSuchKey", "Default").Description);
        }

        [Fact]
        public void StringsAreLookedUpWithAndWithoutDefault()
        {
            Assert.Equal("fallback", SmartBrowserMui.GetString("noSuchKey", "fallback"));
            Assert.Equal("Graphics", SmartBrowserMui.GetString("labelGraphics"));

            var form = new Form { Name = "labelOther", Text = "x" };
            form.Controls.Add(new Button { Name = "labelGraphics" });
            form.Controls.Add(new Label { Name = "noSuchKey", Text = "kept" });
            SmartBrowserMui.SetControlsText(form);
            Assert.Equal(new[] { "Other", "Graphics", "kept" }, new[] { form.Text, form.Controls[0].Text, form.Controls[1].Text });
        }

        [Fact]
        public void InsertedElementIsDeletedByItsUniqueId()
        {
            var doc = new Document();
            var host = doc.AddElement(new Element());
            var data = new InsertedElementData();
            var first = data.AddItem(host, doc.AddElement(new Element()));
            var second = data.AddItem(host, doc.AddElement(new Element()));
            data.Delete(doc.GetElement(second.InsertedElement.UniqueId));
            Assert.Equal(new List<InsertedElementDataItem> { first }, data.Items);
        }
    }
}
