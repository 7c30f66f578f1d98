using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace LARSII.Language
{
	/// <summary>
	/// The program's texts. One XML file a language lies in the Language folder beside the program
	/// (Language\English.xml, ...): a root "language" with "caption" elements, each holding the text
	/// for its "key" attribute. Keys are literal keys, control names and ribbon item names. A text
	/// may hold several items separated by ';' (variants of a caption, or a format in item 0 and the
	/// values for it). A key the current language lacks is taken from English, else the key itself
	/// is shown.
	/// </summary>
	public static class LanguageHelper
	{
		public const string DefaultLanguage = "English";
		private const string DefaultHelpReference = "lars0000.htm";
		private const char ItemSeparator = ';';
		private const string HelpFileKey = "<help>";

		private static Dictionary<string, string> captions = new Dictionary<string, string>();
		private static Dictionary<string, string> defaultCaptions;
		private static string currentLanguage = DefaultLanguage;
		private static string helpFile = string.Empty;
		private static string helpReference = DefaultHelpReference;

		/// <summary>
		/// Folder of the language files.
		/// </summary>
		public static string LanguageFolder
		{
			get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Language"); }
		}

		/// <summary>
		/// Name of the loaded language, which is also its file name.
		/// </summary>
		public static string CurrentLanguage
		{
			get { return currentLanguage; }
		}

		/// <summary>
		/// The program's title, for message boxes.
		/// </summary>
		public static string LarsII
		{
			get { return GetCaption("LarsII"); }
		}

		/// <summary>
		/// Help topic shown by ShowLanguageHelp.
		/// </summary>
		public static string HelpReference
		{
			get { return helpReference; }
			set { helpReference = value; }
		}

		public static void SetHelpReferenceToDefault()
		{
			helpReference = DefaultHelpReference;
		}

		/// <summary>
		/// Names of the languages whose files lie in the language folder.
		/// </summary>
		public static ArrayList GetLanguagesXML()
		{
			ArrayList languages = new ArrayList();
			if (Directory.Exists(LanguageFolder))
			{
				string[] files = Directory.GetFiles(LanguageFolder, "*.xml");
				Array.Sort(files);
				foreach (string file in files)
				{
					languages.Add(Path.GetFileNameWithoutExtension(file));
				}
			}
			return languages;
		}

		/// <summary>
		/// Loads the texts of a language. Returns false, keeping the current language, when its
		/// file is missing or cannot be read.
		/// </summary>
		public static bool LoadLanguageXML(string language)
		{
			if (string.IsNullOrEmpty(language))
			{
				return false;
			}
			Dictionary<string, string> loaded = ReadLanguageFile(language);
			if (loaded == null)
			{
				return false;
			}
			captions = loaded;
			currentLanguage = language;
			helpFile = loaded[HelpFileKey];
			return true;
		}

		private static Dictionary<string, string> ReadLanguageFile(string language)
		{
			string file = Path.Combine(LanguageFolder, language + ".xml");
			if (!File.Exists(file))
			{
				return null;
			}
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.Load(file);
				Dictionary<string, string> texts = new Dictionary<string, string>();
				foreach (XmlElement caption in doc.DocumentElement.SelectNodes("caption"))
				{
					texts[caption.GetAttribute("key")] = caption.InnerText;
				}
				texts[HelpFileKey] = doc.DocumentElement.GetAttribute("help");
				return texts;
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// The whole text of a key, from the current language, else English, else the key.
		/// </summary>
		private static string GetText(string key)
		{
			string text;
			if (key == null)
			{
				return string.Empty;
			}
			if (captions.TryGetValue(key, out text))
			{
				return text;
			}
			if (defaultCaptions == null)
			{
				defaultCaptions = ReadLanguageFile(DefaultLanguage) ?? new Dictionary<string, string>();
			}
			if (defaultCaptions.TryGetValue(key, out text))
			{
				return text;
			}
			return key;
		}

		private static bool HasText(string key)
		{
			return !string.IsNullOrEmpty(key) && GetText(key) != key;
		}

		/// <summary>
		/// The first item of a key's text.
		/// </summary>
		public static string GetCaption(string key)
		{
			return GetCaption(key, true);
		}

		/// <summary>
		/// The first item of a key's text, or with firstItemOnly false the whole text, ';' included.
		/// </summary>
		public static string GetCaption(string key, bool firstItemOnly)
		{
			string text = GetText(key);
			return firstItemOnly ? text.Split(ItemSeparator)[0] : text;
		}

		/// <summary>
		/// Item number variant (from 0) of a key's text; the first item when there are fewer.
		/// </summary>
		public static string GetCaption(string key, int variant)
		{
			string[] items = GetText(key).Split(ItemSeparator);
			return (variant >= 0 && variant < items.Length) ? items[variant] : items[0];
		}

		/// <summary>
		/// All items of a key's text.
		/// </summary>
		public static ArrayList GetItemsInCaption(string key)
		{
			return new ArrayList(GetText(key).Split(ItemSeparator));
		}

		/// <summary>
		/// The first item of a key's text used as format for item number item (from 1):
		/// "Link: {0};Connected;Disconnected" with 2 gives "Link: Disconnected".
		/// </summary>
		public static string UseItemInCaption(string key, int item)
		{
			string[] items = GetText(key).Split(ItemSeparator);
			string value = (item > 0 && item < items.Length) ? items[item] : string.Empty;
			return string.Format(items[0], value);
		}

		/// <summary>
		/// Formats "{0}: {1};page;item": the first item is the format, the others are keys whose
		/// captions fill it; a text that is no key stays as it is.
		/// </summary>
		public static string FormatNamesInResource(string resource)
		{
			if (string.IsNullOrEmpty(resource))
			{
				return string.Empty;
			}
			string[] items = resource.Split(ItemSeparator);
			object[] names = new object[items.Length - 1];
			for (int i = 1; i < items.Length; i++)
			{
				names[i - 1] = GetCaption(items[i]);
			}
			try
			{
				return string.Format(items[0], names);
			}
			catch (FormatException)
			{
				return items[0];
			}
		}

		/// <summary>
		/// Sets the texts of a control, its children and, on a ribbon, of its pages, groups and items,
		/// from the keys of their names. Controls without a key keep their text; a text with a format
		/// placeholder is left to the code that fills it.
		/// </summary>
		public static void TranslateControls(Control control)
		{
			if (control == null)
			{
				return;
			}
			if (HasText(control.Name) && !(control is Form))
			{
				control.Text = GetCaption(control.Name);
			}
			DevExpress.XtraBars.Ribbon.RibbonControl ribbon = control as DevExpress.XtraBars.Ribbon.RibbonControl;
			if (ribbon != null)
			{
				foreach (DevExpress.XtraBars.Ribbon.RibbonPage page in ribbon.Pages)
				{
					if (HasText(page.Name))
					{
						page.Text = GetCaption(page.Name);
					}
					foreach (DevExpress.XtraBars.Ribbon.RibbonPageGroup group in page.Groups)
					{
						if (HasText(group.Name))
						{
							group.Text = GetCaption(group.Name);
						}
					}
				}
				foreach (DevExpress.XtraBars.BarItem item in ribbon.Items)
				{
					if (HasText(item.Name) && GetCaption(item.Name).IndexOf("{0}") < 0)
					{
						item.Caption = GetCaption(item.Name);
					}
				}
			}
			foreach (Control child in control.Controls)
			{
				TranslateControls(child);
			}
		}

		/// <summary>
		/// Shows the help topic HelpReference from the current language's help file.
		/// </summary>
		public static void ShowLanguageHelp(Control parent)
		{
			string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, helpFile);
			if (!string.IsNullOrEmpty(helpFile) && File.Exists(file))
			{
				Help.ShowHelp(parent, file, HelpNavigator.Topic, helpReference);
			}
		}
	}
}
