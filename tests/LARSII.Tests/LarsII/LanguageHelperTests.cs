/*
 * Exercises LanguageHelper against the XML files in its LanguageFolder: the shipped languages,
 * captions looked up whole, by index, by item or through a format, the fallback to English and
 * then to the key, and translating controls by name. The current language is static state, so the
 * tests that switch it load English again at their end. One test gathers every caption key that
 * the tolerance editor's attributes and the main window's module titles use, and requires each
 * language file to define them all.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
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
            // Both calls take one of several entries a caption holds, chosen by the number.
            Assert.Equal("Verbindung: Getrennt", LanguageHelper.UseItemInCaption("statusLink", 2));
            Assert.Equal("Trennen", LanguageHelper.GetCaption("statusConnect", 1));
            // The format comes first, and each ;-separated key after it fills the next
            // placeholder: adjustPage gives Justierung for {0} and linearization3Pt gives
            // Linearisierung 3 Pkt for {1}.
            Assert.Equal("Justierung: Linearisierung 3 Pkt", LanguageHelper.FormatNamesInResource("{0}: {1};adjustPage;linearization3Pt"));

            Assert.True(LanguageHelper.LoadLanguageXML("English"));
            // With false the whole caption is returned; the default call below stops at the first
            // semicolon.
            Assert.Equal("The password was cleared; restart the balance now.", LanguageHelper.GetCaption("IDP_RESTARTBALANCE", false));
            Assert.Equal("The password was cleared", LanguageHelper.GetCaption("IDP_RESTARTBALANCE"));
            Assert.Equal(new object[] { "Off", "On" }, LanguageHelper.GetItemsInCaption("autoZeroItems1").ToArray());
        }

        [Fact]
        public void MissingKeysFallBackToEnglishThenToTheKey()
        {
            // Written into the real language folder so that LoadLanguageXML finds it; the finally
            // block deletes it so the every-file check does not meet it.
            string file = Path.Combine(LanguageHelper.LanguageFolder, "Partial.xml");
            File.WriteAllText(file, "<?xml version=\"1.0\" encoding=\"utf-8\"?><language name=\"Partial\"><caption key=\"buttonClose\">Zu</caption></language>");
            try
            {
                Assert.True(LanguageHelper.LoadLanguageXML("Partial"));
                Assert.Equal("Zu", LanguageHelper.GetCaption("buttonClose"));
                // Partial lacks buttonCancel, so the English caption is used; a key that English
                // lacks as well comes back unchanged.
                Assert.Equal("Cancel", LanguageHelper.GetCaption("buttonCancel"));
                Assert.Equal("noSuchKey", LanguageHelper.GetCaption("noSuchKey"));

                // A language with no file fails to load and leaves the current one in place.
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
        public void EveryCaptionKeyOfTheToleranceEditorAndOfTheModuleTitlesIsInEveryLanguageFile()
        {
            // Keys come from the first constructor argument of each PropertyGridAttribute or
            // GlobalizedCategoryAttribute on TolerancesDefinition's properties, and from the parts
            // after the format in each module title, so "{0}: {1};page;item" gives page and item;
            // empty parts are dropped and duplicates removed.
            string[] keys = typeof(TolerancesDefinition).GetProperties()
                .SelectMany(p => p.GetCustomAttributesData())
                .Where(a => a.AttributeType == typeof(PropertyGridAttribute) || a.AttributeType == typeof(GlobalizedCategoryAttribute))
                .Select(a => (string)a.ConstructorArguments[0].Value)
                .Concat(ModuleTitles().SelectMany(t => t.Split(';').Skip(1)).Where(k => k.Length > 0)).Distinct().ToArray();
            // One known key from each source, so the check cannot pass on an empty or
            // half-gathered list.
            Assert.Contains("IDS_RESOLUTION", keys);
            Assert.Contains("toleranceProfileManager", keys);

            foreach (string file in Directory.GetFiles(LanguageHelper.LanguageFolder, "*.xml"))
            {
                // Except leaves the keys that are missing from the key attributes of a file's
                // caption elements.
                Assert.Empty(keys.Except(XDocument.Load(file).Root.Elements("caption").Select(c => (string)c.Attribute("key"))));
            }
        }

        /// <summary>The titles ("{0}: {1};page;item") that MainForm hands to ShowModule: the string literals of its code (ldstr).</summary>
        private static IEnumerable<string> ModuleTitles()
        {
            BindingFlags all = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            // Covers MainForm's own methods and those of its nested types, public or not, static
            // or instance.
            foreach (MethodInfo method in new[] { typeof(MainForm) }.Concat(typeof(MainForm).GetNestedTypes(all)).SelectMany(t => t.GetMethods(all)))
            {
                // A method without a body gives an empty array and is skipped.
                byte[] il = method.GetMethodBody()?.GetILAsByteArray() ?? new byte[0];
                // The bound keeps the four operand bytes after a candidate opcode inside the
                // array.
                for (int i = 0; i + 4 < il.Length; i++)
                {
                    string text = null;
                    // ldstr is one opcode byte followed by a four-byte little-endian string token
                    // whose highest byte, at i + 4, marks a user string; that token is what
                    // ResolveString takes.
                    try { text = il[i] == 0x72 && il[i + 4] == 0x70 ? method.Module.ResolveString(BitConverter.ToInt32(il, i + 1)) : null; }
                    catch (ArgumentException) { } // an operand byte that only looked like ldstr
                    // The semicolon, which separates the format from its keys, keeps out other
                    // literals that merely start with {0}.
                    if (text != null && text.StartsWith("{0}") && text.Contains(";"))
                        yield return text;
                }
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
                // The panel's children are walked down into the ribbon's pages, groups and items,
                // and each text is set from the caption keyed by its Name.
                LanguageHelper.TranslateControls(panel);

                Assert.Equal("Inicio", page.Text);
                Assert.Equal("Equipo", group.Text);
                Assert.Equal("Guardar", item.Caption);
                // statusLink is a caption key, yet the static item keeps its text while the page,
                // group and button item are translated.
                Assert.Equal("Link: Disconnected", status.Caption);
                Assert.Equal("Cancelar", button.Text);
                // A Name with no caption leaves the designed text.
                Assert.Equal("As designed", unnamed.Text);
            }
            finally
            {
                LanguageHelper.LoadLanguageXML("English");
            }
        }
    }
}
