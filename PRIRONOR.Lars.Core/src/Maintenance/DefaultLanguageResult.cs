/*
 * Holds a language name and code, a SelectedLanguage that is -1 until set, and a
 * supported-language list that starts empty and is filled in place through its getter.
 */
using PRIRONOR.DevicePackage.DataTypes;
using System.Collections.Generic;

namespace PRIRONOR.Lars.Core.Maintenance
{
    public class DefaultLanguageResult
    {
        public string LanguageName { get; set; }

        public int LanguageCode { get; set; }

        public int SelectedLanguage { get; set; }

        public List<LanguageNameCodePair> SupportedLanguages
        {
            get { return supportedLanguages; }
        }

        List<LanguageNameCodePair> supportedLanguages;

        public DefaultLanguageResult()
        {
            SelectedLanguage = -1;
            supportedLanguages = new List<LanguageNameCodePair>();
        }
    }
}
