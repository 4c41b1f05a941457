/*
 * Loads per-language phrase packages from serialized files, keeps them by package name and
 * resolves phrase ids to text in the current language. The language starts from the system
 * culture. SetLangugage changes it, reloads every loaded package from its stored path with the new
 * suffix, then raises LanguageChanged. GetLocalizedString accepts ids that start with "##",
 * optionally naming a package before an '@'. It returns a marked fallback string when an id is not
 * localizable or not found.
 */
namespace Tomahawk.Runtime.Localization {
	
	using System;
	using Tomahawk.Serialization.SerialBoost;
	using System.Xml.Serialization;
    using System.Collections.Generic;
    using System.Linq;
    using System.Globalization;

    public delegate void LanguageChangedDelegate(LocalizationManager.Language newLanguage);

    public class LocalizationManager {
         

        public enum Language { En, Es };

        public event LanguageChangedDelegate LanguageChanged;

        public class Phrase {
            [XmlAttribute("id")]
            public string Id;
            [XmlText]
            public string Text;
        }

        public class LocalizationPackage {
            [XmlAttribute("name")]
            public string PackageName;
            [XmlAttribute("language")]
            public Language Language;
            [XmlElement("Phrases")]
            public SerializableList<Phrase> Phrases;

            [XmlIgnore]
            public Dictionary<string, string> PhraseDictionary;
            [XmlIgnore]
            public string Path;

            public LocalizationPackage() {
                Phrases = new SerializableList<Phrase>();
                PhraseDictionary = new Dictionary<string, string>();
            }

            /// <summary>
            /// Builds the lookup from the deserialized list, then empties the list, so afterwards
            /// only PhraseDictionary holds the text. A duplicate id makes Dictionary.Add throw.
            /// </summary>
            public void LoadDictionary() {
                PhraseDictionary.Clear();
                foreach (Phrase phrase in Phrases) {
                    PhraseDictionary.Add(phrase.Id, phrase.Text);
                }
                Phrases.Clear();
            }
        }

        

        Dictionary<string, LocalizationPackage> loadedPackages;
        
        Language currentLanguage;

        public LocalizationManager() {
            loadedPackages = new Dictionary<string, LocalizationPackage>();
            currentLanguage = GetSystemLanguage();
        }

        public Language GetSystemLanguage() {
            Language systemLanguage = Language.En;
            // Only Spanish maps to Es; every other culture falls back to En.
            switch (CultureInfo.CurrentCulture.TwoLetterISOLanguageName) {
                case "es":
                    systemLanguage = Language.Es;
                    break;
                default:
                    systemLanguage = Language.En;
                    break;
            }
            return systemLanguage;
        }

        public bool SetLangugage(Language newLanguage) {
            bool languageChanged = false;
            // When the language is unchanged, nothing is reloaded and no event is raised. The
            // return value tells the caller which case happened.
            if (currentLanguage != newLanguage) {
                currentLanguage = newLanguage;
                reloadPackages();
                if (LanguageChanged != null) {
                    LanguageChanged(newLanguage);
                }
                languageChanged = true;
            } else {
                currentLanguage = newLanguage;
            }

            return languageChanged;
        }

        void reloadPackages() {
            // Copies the packages before clearing, because LoadPackage adds back into the same
            // dictionary and cannot do so while it is being enumerated.
            LocalizationPackage[] loadedPackagesArray = loadedPackages.Values.ToArray<LocalizationPackage>();
            loadedPackages.Clear();
            foreach (LocalizationPackage loadedPackage in loadedPackagesArray) {
                LoadPackage(loadedPackage.Path);
            }
        }

        public string LoadPackage(string packagePath) {

            // The resource path is the package path plus a language suffix. For example, "Menu"
            // with Es loads "Menu.Es".
            string languageAppend = "." + currentLanguage.ToString();

            string resourcePath = packagePath + languageAppend;

            LocalizationPackage loadedPackage =  null;
            loadedPackage = (LocalizationPackage)SerialBoost.Instance.Deserialize(typeof(LocalizationPackage), resourcePath);
            loadedPackage.LoadDictionary();
            // Stored without the suffix so reloadPackages can append a different language.
            loadedPackage.Path = packagePath;
            
            LocalizationPackage removedPackage = null;
            // A package with the same name replaces the earlier one instead of making Add throw.
            if (loadedPackages.TryGetValue(loadedPackage.PackageName, out removedPackage)) {
                loadedPackages.Remove(removedPackage.PackageName);
            }

            loadedPackages.Add(loadedPackage.PackageName, loadedPackage);

            return loadedPackage.PackageName;
        }

        public bool GetLocalizedString(string Id, out string Localized) {
            bool found = false;
            string localized = "";
            // "##Menu@Start" looks up Start only in package Menu. "##Start" searches every loaded
            // package and takes the first match.
            if (Id.StartsWith("##")) {
                int packageNameSeparator = Id.IndexOf('@');
                if (packageNameSeparator > -1) {
                    string sourcePackage = Id.Substring(2, packageNameSeparator - 2);
                    // The phrase id starts after "##", the package name and '@', hence the offset
                    // of 3 plus the name length.
                    string phraseId = Id.Substring(3 + sourcePackage.Length);
                    LocalizationPackage source = null;
                    if (loadedPackages.TryGetValue(sourcePackage, out source)) {
                        if (source.PhraseDictionary.TryGetValue(phraseId, out localized)) {
                            found = true;
                        }
                    }
                } else {
                    string phraseId = Id.Substring(2);
                    // When several packages hold the id, dictionary enumeration order decides
                    // which one wins.
                    foreach (LocalizationPackage package in loadedPackages.Values) {
                        if (package.PhraseDictionary.TryGetValue(phraseId, out localized)) {
                            found = true;
                            break;
                        }
                    }
                }
                // Misses still come back as visible text. Unknown ids get "(!LOC_FND) " prefixed,
                // ids without "##" get "(!LOC) ", and the method returns false in both cases.
                if (found) {
                    Localized = localized;
                } else {
                    Localized = "(!LOC_FND) " + Id;
                }
            } else {
                Localized = "(!LOC) " + Id;
            }
            return found;
        }

        /// <summary>
        /// Unknown names are ignored.
        /// </summary>
        public void FreePackage(string packageName) {
            LocalizationPackage removedPackage = null;
            if (loadedPackages.TryGetValue(packageName, out removedPackage)) {
                loadedPackages.Remove(packageName);
            }
        }
    }
}
