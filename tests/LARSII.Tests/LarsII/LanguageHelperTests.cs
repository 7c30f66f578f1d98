using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using LARSII.Language;
using LARSII.ToleranceEditor;
using Xunit;

namespace LARSII.Tests.LarsII
{
    /// <summary>
    /// The language files shipped beside the program, and the fallbacks of a caption lookup.
    /// </summary>
    public class LanguageHelperTests
    {
        [Fact]
        public void ShippedLanguagesLoadAndGiveTheirCaptions()
        {
            Assert.Equal(new[] { "English", "French", "German", "Spanish" }, LanguageHelper.GetLanguagesXML().ToArray());

            Assert.True(LanguageHelper.LoadLanguageXML("German"));
            Assert.Equal("German", LanguageHelper.CurrentLanguage);
            Assert.Equal("Servicebericht speichern?", LanguageHelper.GetCaption("msgSaveServiceReport"));
            Assert.Equal("Verbindung: Getrennt", LanguageHelper.UseItemInCaption("statusLink", 2));
            Assert.Equal("Trennen", LanguageHelper.GetCaption("statusConnect", 1));
            Assert.Equal("Justierung: Linearisierung 3 Pkt", LanguageHelper.FormatNamesInResource("{0}: {1};adjustPage;linearization3Pt"));

            Assert.True(LanguageHelper.LoadLanguageXML("English"));
            Assert.Equal("The password was cleared; restart the balance now.", LanguageHelper.GetCaption("IDP_RESTARTBALANCE", false));
            Assert.Equal("The password was cleared", LanguageHelper.GetCaption("IDP_RESTARTBALANCE"));
            Assert.Equal(new object[] { "Off", "On" }, LanguageHelper.GetItemsInCaption("autoZeroItems1").ToArray());
        }

        [Fact]
        public void MissingKeysFallBackToEnglishThenToTheKey()
        {
            string file = Path.Combine(LanguageHelper.LanguageFolder, "Partial.xml");
            File.WriteAllText(file, "<?xml version=\"1.0\" encoding=\"utf-8\"?><language name=\"Partial\"><caption key=\"buttonClose\">Zu</caption></language>");
            try
            {
                Assert.True(LanguageHelper.LoadLanguageXML("Partial"));
                Assert.Equal("Zu", LanguageHelper.GetCaption("buttonClose"));
                Assert.Equal("Cancel", LanguageHelper.GetCaption("buttonCancel"));
                Assert.Equal("noSuchKey", LanguageHelper.GetCaption("noSuchKey"));

                Assert.False(LanguageHelper.LoadLanguageXML("Klingon"));
                Assert.Equal("Partial", LanguageHelper.CurrentLanguage);
            }
            finally
            {
                File.Delete(file);
                LanguageHelper.LoadLanguageXML("English");
            }
        }

        [Fact]
        public void EveryCaptionKeyOfTheToleranceEditorIsInEveryLanguageFile()
        {
            string[] keys = typeof(TolerancesDefinition).GetProperties()
                .SelectMany(p => p.GetCustomAttributesData())
                .Where(a => a.AttributeType == typeof(PropertyGridAttribute) || a.AttributeType == typeof(GlobalizedCategoryAttribute))
                .Select(a => (string)a.ConstructorArguments[0].Value).Distinct().ToArray();
            Assert.NotEmpty(keys);

            foreach (string file in Directory.GetFiles(LanguageHelper.LanguageFolder, "*.xml"))
            {
                Assert.Empty(keys.Except(XDocument.Load(file).Root.Elements("caption").Select(c => (string)c.Attribute("key"))));
            }
        }

        [Fact]
        public void TranslateControlsSetsTheTextsOfRibbonAndControlsByTheirNames()
        {
            RibbonControl ribbon = new RibbonControl();
            RibbonPage page = new RibbonPage() { Name = "homePage", Text = "Home" };
            RibbonPageGroup group = new RibbonPageGroup() { Name = "homePageDevice", Text = "Device" };
            BarButtonItem item = new BarButtonItem() { Name = "fileSave", Caption = "Save" };
            BarStaticItem status = new BarStaticItem() { Name = "statusLink", Caption = "Link: Disconnected" };
            page.Groups.Add(group);
            ribbon.Pages.Add(page);
            ribbon.Items.Add(item);
            ribbon.Items.Add(status);
            Panel panel = new Panel();
            Button button = new Button() { Name = "buttonCancel", Text = "Cancel" };
            Button unnamed = new Button() { Name = "notTranslated", Text = "As designed" };
            panel.Controls.Add(ribbon);
            panel.Controls.Add(button);
            panel.Controls.Add(unnamed);
            try
            {
                LanguageHelper.LoadLanguageXML("Spanish");
                LanguageHelper.TranslateControls(panel);

                Assert.Equal("Inicio", page.Text);
                Assert.Equal("Equipo", group.Text);
                Assert.Equal("Guardar", item.Caption);
                Assert.Equal("Link: Disconnected", status.Caption);
                Assert.Equal("Cancelar", button.Text);
                Assert.Equal("As designed", unnamed.Text);
            }
            finally
            {
                LanguageHelper.LoadLanguageXML("English");
            }
        }
    }
}
