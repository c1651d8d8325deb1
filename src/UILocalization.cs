/*
 * Loads localized UI strings from a text file into a shared static table and returns the text for
 * a tag in the current language. ParseBuffer reads "TAG: " header lines and the value lines under
 * each one, and passes them to InsertTag and InsertValue, which keep the first entry seen for a
 * tag or for a tag and language pair. FindValue tries the requested language, then ENG, then the
 * first non-null value, and finally returns "#" plus the tag name. CurrentLanguage is read from a
 * per-account Language.cs file. If that file is missing, it is taken from the system culture, a
 * UILanguageSelector dialog is shown, and the result is saved back.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.IO;

using Lanrenex.Forms;
using System.Globalization;

namespace Lanrenex.Classes
{
    public class UILocalizationValue
    {
        /// <summary>
        /// Stored upper-cased by InsertValue. FindValue upper-cases only its argument, so "rus" and
        /// "RUS" match the same stored entry.
        /// </summary>
        public String Language;
        public String Value;
    }

    public class UILocalizationTag
    {
        public String TagName;

        /// <summary>
        /// InsertValue puts an ENG value at index 0 and appends every other language.
        /// </summary>
        public List<UILocalizationValue> Values = new List<UILocalizationValue>();

        public UILocalizationValue FindValue(String lang)
        {
            foreach (UILocalizationValue value in Values)
            {
                if (value.Language == lang.ToUpper())
                    return value;
            }
            return null;
        }
    }

    public class UILocalizationTable
    {
        public List<UILocalizationTag> Tags = new List<UILocalizationTag>();

        public UILocalizationTag FindTag(String tagName)
        {
            foreach (UILocalizationTag tag in Tags)
            {
                // Tag names are stored upper-cased, so a lookup for "menu_file" finds the tag
                // "MENU_FILE". The scan is linear and returns the first match.
                if (tag.TagName == tagName.ToUpper())
                    return tag;
            }
            return null;
        }
    }

    public class UILocalization
    {
        public static String LocalizationFile = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Union\\System\\locale.cs";
        public static String CurrentLanguage = "ENG";

        /// <summary>
        /// Never cleared, so each merged file adds only tags and language values that are not
        /// already present.
        /// </summary>
        private static UILocalizationTable localizationTable = new UILocalizationTable();

        public static bool ParseBuffer(String buffer)
        {
            // Stripping carriage returns lets CRLF and LF files split into the same lines.
            String[] lines = buffer.Replace("\r", "").Split('\n');
            String longTagName = null;
            foreach (String line in lines)
            {
                //коментарий
                if (line.StartsWith("//"))
                    continue;
                //отбиваем длинный тег, в тело которого переписываем значения
                if (line.StartsWith("TAG: "))
                {
                    // Example: "TAG: main_title" becomes MAIN_TITLE, and the following value lines
                    // belong to it until the next TAG line.
                    longTagName = line.Substring(5).ToUpper();
                    InsertTag(longTagName);
                    continue;
                }
                //отбиваем значение
                if (longTagName != null)
                {
                    // Lines that come before the first TAG line are ignored. For example, "GER:
                    // Hallo" yields language GER and text "Hallo".
                    if (line.Trim().Length == 0 || line.Length < 5)
                        continue;

                    // A value line is a three-letter language code, two separator characters, then
                    // the text; a line shorter than five characters holds no text and is skipped.
                    InsertValue(longTagName, line.Substring(5), line.Substring(0, 3).ToUpper());
                }
            }
            // Returns true whatever the buffer contains.
            return true;
        }

        //обновляет таблицу из файла
        public static bool MergeFile(String file)
        {
            // A missing file returns false and leaves the table unchanged.
            FileInfo f = new FileInfo(file);
            if (!f.Exists)
                return false;

            // The file is decoded as UTF-8.
            using (StreamReader sr = new StreamReader(f.OpenRead(), Encoding.UTF8))
            {
                return ParseBuffer(sr.ReadToEnd());
            }
        }
        public static bool LocalizationInit()
        {
            return MergeFile(LocalizationFile);
        }

        public static void LocalizationSave()
        {
        }

        //ищет значение    
        public static String FindValue(String tagName, String langName)
        {
            // Example: for RUS with only ENG and GER present, the ENG text is returned.
            UILocalizationTag t = localizationTable.FindTag(tagName);
            if (t != null)
            {
                UILocalizationValue v = t.FindValue(langName);
                if (v != null)
                    return v.Value;

                v = t.FindValue("ENG");
                if (v != null)
                    return v.Value;

                foreach (UILocalizationValue uv in t.Values)
                {
                    if (uv.Value != null)
                        return uv.Value;
                }
            }
            // Uses the tag name exactly as passed, not upper-cased, so a missing tag shows up
            // visibly in the UI.
            return "#" + tagName;
        }

        //вставляет значение в таблицу, в случае если такое уже есть (по тегу и языку) - ничего не делает
        public static void InsertValue(String tagName, String localValue, String langName)
        {
            UILocalizationTag t = localizationTable.FindTag(tagName);
            // A value for an unknown tag is dropped; ParseBuffer always inserts the tag before its
            // values.
            if (t != null)
            {
                UILocalizationValue v = t.FindValue(langName);
                if (v != null)
                    return;
                v = new UILocalizationValue();
                // A literal backslash-n in the file becomes a real line break.
                v.Value = localValue.Replace("\\n", "\n");
                v.Language = langName.ToUpper();
                // The comparison uses the name as passed, before upper-casing.
                if (langName == "ENG")
                    t.Values.Insert(0, v);
                else
                    t.Values.Add(v);
            }
        }

        //вставляет тег в таблицу, в случае если такой уже есть - ничего не делает
        public static void InsertTag(String tagName)
        {
            UILocalizationTag t = localizationTable.FindTag(tagName);
            if (t != null)
                return;

            t = new UILocalizationTag();
            t.TagName = tagName.ToUpper();
            localizationTable.Tags.Add(t);
        }
        public static String FindLocalValue(String tagName)
        {
            return UILocalization.FindValue(tagName, CurrentLanguage);
        }

        public static void InitSystemLanguage()
        {
            // Culture names are tested in order with a case-sensitive Contains. Example: "ru-RU"
            // gives RUS and "de-DE" gives GER; anything unmatched falls back to ENG.
            String name = CultureInfo.CurrentCulture.Name;
            if (name.Contains("RU"))
                UILocalization.CurrentLanguage = "RUS";
            else if (name.Contains("DE"))
                UILocalization.CurrentLanguage = "GER";
            else if (name.Contains("PL"))
                UILocalization.CurrentLanguage = "POL";
            else
                UILocalization.CurrentLanguage = "ENG";
            UILanguageSelector ls = new UILanguageSelector();
            ls.ShowDialog();
        }

        public static void InitLanguage()
        {
            // The path is built from the account's local root with a parent-directory step. On
            // first run the language is chosen and the file written.
            FileInfo fl = new FileInfo(Program.Account.GetRootLocal() + @"..\System\Language.cs");

            if (!fl.Exists)
            {
                if (!fl.Directory.Exists) fl.Directory.Create();
                UILocalization.InitSystemLanguage();
                UILocalization.SaveLanguage();
            }
            else
            {
                StreamReader sr = fl.OpenText();
                // The whole file content becomes the language code, including any trailing
                // whitespace or newline.
                UILocalization.CurrentLanguage = sr.ReadToEnd();
                sr.Close();
            }
        }

        public static void SaveLanguage()
        {
            FileInfo fl = new FileInfo(Program.Account.GetRootLocal() + @"..\System\Language.cs");
            if (!fl.Exists && !fl.Directory.Exists) fl.Directory.Create();
            // The StreamWriter overwrites any existing file with just the language code.
            StreamWriter sw = new StreamWriter(fl.FullName);
            sw.Write(CurrentLanguage);
            sw.Close();
        }

        public static bool LanguageFileIsExists()
        {
            // Same path that InitLanguage reads and SaveLanguage writes.
            FileInfo fl = new FileInfo(Program.Account.GetRootLocal() + @"..\System\Language.cs");
            return fl.Exists;
        }
    }
}
