/*
 * Turns a tab-indented, line-based storage script into a tree of StorageStream nodes under Root.
 * ParseScript splits the text into lines and passes them to ParseDirectory. ParseDirectory
 * classifies each line with ParseTag, measures its depth with StreamLevel and pulls out names and
 * values with the Extract helpers. Entry tags create child nodes, and a D: line recurses so that
 * its deeper lines fill the new directory. Property tags such as Name or Size change the node
 * created most recently, which is held in currentStream across the recursion. Each call returns
 * the index of the first line too shallow for it, and the caller reads that line again.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Lanrenex.Classes {
    /*
        Storage Script:
        - Description tag:
                D:<Name> - stands for Directory
                F:<Name> - stands for File path to the file
                L:<Name> - stands for Web link
                G:<Name> - stands for Group of streams
                N:<Name> - stands for Notice
                U:<Name> - stands for Content
           
        - Parameter tag:
                Name - sets the name of the stream
                Description - sets the description of the stream
                Link:<Path> - sets a weblink for web link
                Size - sets the size of the file
                Hash - sets the hash of the file
                Date - sets the date of the file
    */

    public class StorageHierarchy {
        /// <summary>
        /// Only spaces and tabs are trimmed before tags are detected, so a line that starts with
        /// any other character is Unknown.
        /// </summary>
        private char[] IgnoredSymbols = new char[] { ' ', '\t' };

        /// <summary>
        /// The node that property lines apply to. ParseScript sets it to Root, and every entry line
        /// replaces it, inside nested calls too, so it is state shared by the whole parse.
        /// </summary>
        public StorageStream currentStream = null;
        
        public StorageDirectory Root = new StorageDirectory();

        /// <summary>
        /// Matches a case-insensitive prefix after leading whitespace, so a tab followed by
        /// name:ENG x gives Name. Blank lines and any other text give Unknown, which ParseDirectory
        /// skips without a depth check.
        /// </summary>
        public StorageTag ParseTag(string line) {
            line = line.TrimStart(IgnoredSymbols);

            if (line.ToUpper().StartsWith("D:")) return StorageTag.Directory;
            if (line.ToUpper().StartsWith("F:")) return StorageTag.File;
            if (line.ToUpper().StartsWith("L:")) return StorageTag.WebLink;
            if (line.ToUpper().StartsWith("G:")) return StorageTag.Group;
            if (line.ToUpper().StartsWith("N:")) return StorageTag.Notice;
            if (line.ToUpper().StartsWith("U:")) return StorageTag.Content;
            if (line.ToUpper().StartsWith("NAME:")) return StorageTag.Name;
            if (line.ToUpper().StartsWith("DESCRIPTION:")) return StorageTag.Description;
            if (line.ToUpper().StartsWith("LINK:")) return StorageTag.Link;
            if (line.ToUpper().StartsWith("SIZE:")) return StorageTag.Size;
            if (line.ToUpper().StartsWith("HASH:")) return StorageTag.Hash;
            if (line.ToUpper().StartsWith("DATE:")) return StorageTag.Date;

            return StorageTag.Unknown;
        }

        /// <summary>
        /// Returns the text after the first colon up to the next space or tab, so Name:ENG "Docs"
        /// gives ENG. A colon followed straight by whitespace gives the empty string, and a line
        /// without a colon gives null.
        /// </summary>
        public string ExtractTagWord(string line) {
            for (int i = 0; i < line.Length; i++) {
                if (line[i] == ':') {
                    int length = 0;
                    for (int j = i + 1; j < line.Length; j++) {
                        if (line[j] == ' ' || line[j] == '\t') break;

                        length++;
                    }


                    return line.Substring(i + 1, length);
                }
            }

            return null;
        }

        /// <summary>
        /// Like ExtractTagWord, but it stops only at a tab, so spaces stay in the name: D:My Files
        /// gives My Files, and a trailing tab cuts the name off there.
        /// </summary>
        public string ExtractTagName(string line) {
            for (int i = 0; i < line.Length; i++) {
                if (line[i] == ':') {
                    int length = 0;
                    for (int j = i + 1; j < line.Length; j++) {
                        if (line[j] == '\t') break;

                        length++;
                    }

                    return line.Substring(i + 1, length);
                }
            }

            return null;
        }

        /// <summary>
        /// Skips past the first colon, then up to the first space or tab, then past that run of
        /// whitespace, and returns the rest. Name:ENG "Docs" gives "Docs" with its quotes, and
        /// Size: 120 gives 120. With no whitespace after the colon, as in Size:120, or with only
        /// trailing whitespace, it returns the empty string.
        /// </summary>
        public string ExtractTagValue(string line) {
            for (int i = 0; i < line.Length; i++) {
                if (line[i] == ':') {
                    i++;

                    while (i < line.Length) {
                        if (line[i] == ' ' || line[i] == '\t') {
                            i++;

                            while (i < line.Length) {
                                if (line[i] != ' ' && line[i] != '\t') {
                                    return line.Substring(i);
                                }

                                i++;
                            }
                        }
                        i++;
                    }
                }
            }

            return "";
        }

        /// <summary>
        /// Depth counts leading tabs only, and a leading space stops the count, so a space-indented
        /// line has depth 0.
        /// </summary>
        public int StreamLevel(string line) {
            int count = 0;
            for (int i = 0; i < line.Length; i++) {
                if (line[i] != '\t') break;
                count++;
            }

            return count;
        }


        /// <summary>
        /// Fills root from the lines after index, the line that opened root. Entry lines need a
        /// depth of at least root.Level + 1, and property lines a depth of at least root.Level. A
        /// shallower line ends the call and its index is returned; when the lines run out,
        /// Lines.Length is returned. ignoreLevel turns off every depth check, so all later lines go
        /// into root or into the latest nested directory. physicalFile, when given, replaces the
        /// name of F: entries and is not passed to nested calls.
        /// </summary>
        public int ParseDirectory(StorageDirectory root, string[] Lines, int index, bool ignoreLevel, string physicalFile = null) {
            index++;

            for (; index < Lines.Length; index++) {
                string line = Lines[index];

                int streamLevel = StreamLevel(line);
                StorageTag tag = ParseTag(line);

                switch (tag) {
                    case StorageTag.Name: {
                            // Name:<lang> "<text>" sets the name of currentStream in that
                            // language, with the quotes around it trimmed.
                            if (!ignoreLevel && streamLevel < root.Level) return index;

                            string language = ExtractTagWord(line);
                            string name = ExtractTagValue(line).Trim(new char[] { '"' });

                            currentStream.SetName(name, language);
                            break;
                        }
                    case StorageTag.Description: {
                            if (!ignoreLevel && streamLevel < root.Level) return index;

                            string language = ExtractTagWord(line);
                            // A literal backslash-n or backslash-t in the text becomes a real
                            // newline or tab.
                            string description = ExtractTagValue(line).Trim(new char[] { '"' }).Replace("\\n", "\n").Replace("\\t", "\t");

                            currentStream.SetDescription(description, language);
                            break;
                        }
                    case StorageTag.File: {
                            // An entry line becomes the last child of root and the new
                            // currentStream, so the property lines after it describe it.
                            if (!ignoreLevel && streamLevel < (root.Level + 1)) return index;

                            string path = ExtractTagName(line);
                            
                            if (physicalFile != null) {
                                // FileInfo.Name is the last segment of the path, so a physicalFile
                                // of dir/a.txt names the entry a.txt.
                                FileInfo info = new FileInfo(physicalFile);
                                path = info.Name;
                            }

                            StorageFile file = new StorageFile();
                            file.ObjectName = path;
                            file.Level = streamLevel;
                            currentStream = file;

                            file.SetParentStream(root);
                            root.Files.Add(file);


                            break;
                        }
                    case StorageTag.WebLink: {
                            if (!ignoreLevel && streamLevel < (root.Level + 1)) return index;

                            string path = ExtractTagName(line);

                            StorageWebLink file = new StorageWebLink();
                            file.ObjectName = path;
                            file.Level = streamLevel;
                            currentStream = file;

                            file.SetParentStream(root);
                            root.Files.Add(file);


                            break;
                        }

                    case StorageTag.Group: {
                            if (!ignoreLevel && streamLevel < (root.Level + 1)) return index;

                            string path = ExtractTagName(line);

                            StorageGroup file = new StorageGroup();
                            file.ObjectName = path;
                            file.Level = streamLevel;
                            currentStream = file;

                            file.SetParentStream(root);
                            root.Files.Add(file);


                            break;
                        }
                    case StorageTag.Notice: {
                            if (!ignoreLevel && streamLevel < (root.Level + 1)) return index;

                            string path = ExtractTagName(line);

                            StorageNotice file = new StorageNotice();
                            file.ObjectName = path;
                            file.Level = streamLevel;
                            currentStream = file;

                            file.SetParentStream(root);
                            root.Files.Add(file);


                            break;
                        }
                    case StorageTag.Content: {
                            if (!ignoreLevel && streamLevel < (root.Level + 1)) return index;

                            string path = ExtractTagName(line);

                            StorageContent file = new StorageContent();
                            file.ObjectName = path;
                            file.Level = streamLevel;
                            currentStream = file;

                            file.SetParentStream(root);
                            root.Files.Add(file);


                            break;
                        }
                    case StorageTag.Directory: {
                            if (!ignoreLevel && streamLevel < (root.Level + 1)) return index;

                            string path = ExtractTagName(line);

                            StorageDirectory file = new StorageDirectory();
                            file.ObjectName = path;
                            file.Level = streamLevel;
                            currentStream = file;

                            file.SetParentStream(root);
                            root.Files.Add(file);

                            // Lines after the D: line are parsed into the new directory. The
                            // returned index is the first line too shallow for it, and subtracting
                            // one lets the loop's increment visit that line again here. With Root
                            // at level 0, tab D:Docs makes Docs level 1 and two-tab F:a.txt joins
                            // Docs. A later tab F:b.txt has depth 1, below 2, so it ends the
                            // nested call and is added to Root.
                            index = ParseDirectory(file, Lines, index, ignoreLevel) - 1;

                            // CreateBackButton runs after the directory's contents are parsed and
                            // is skipped for directories directly under Root.
                            if (root != Root)
                                file.CreateBackButton();

                            break;
                        }
                    case StorageTag.Size: {
                            if (!ignoreLevel && streamLevel < root.Level) return index;

                            // Size must follow a file entry. The value is read as a decimal Int32,
                            // and Convert.ToInt32 throws on text that is not a number or that
                            // overflows. For other stream types a message box shows the line and
                            // its 1-based number, and the line is skipped.
                            if (currentStream is StorageFile) {
                                string size = ExtractTagValue(line);
                                (currentStream as StorageFile).SetSize(Convert.ToInt32(size));
                            } else {
                                MessageBox.Show("Stream is not file!\n" + line + "\nLine: " + (index + 1));
                            }

                            break;
                        }
                    case StorageTag.Hash: {
                            if (!ignoreLevel && streamLevel < root.Level) return index;

                            if (currentStream is StorageFile) {
                                // The hash is parsed as hexadecimal, so ff gives 255 and FFFFFFFF
                                // gives -1.
                                string hash = ExtractTagValue(line);
                                (currentStream as StorageFile).SetHash(Convert.ToInt32(hash, 16));
                            } else {
                                MessageBox.Show("Stream is not file!\n" + line + "\nLine: " + (index + 1));
                            }


                            break;
                        }
                    case StorageTag.Link: {
                            if (!ignoreLevel && streamLevel < root.Level) return index;

                            // Link sets the URL of a web link or the Url of a content entry; any
                            // other stream gets a message box.
                            if (currentStream is StorageWebLink) {
                                string link = ExtractTagValue(line);
                                (currentStream as StorageWebLink).SetLink(link);
                            } else if (currentStream is StorageContent) {
                                string link = ExtractTagValue(line);
                                (currentStream as StorageContent).Url = link;
                            } else {
                                MessageBox.Show("Stream is not web link!\n" + line + "\nLine: " + (index + 1));
                            }

                            break;
                        }
                    case StorageTag.Date: {
                            if (!ignoreLevel && streamLevel < root.Level) return index;

                            if (currentStream is StorageFile) {
                                // The date is kept as raw text and is not parsed.
                                string date = ExtractTagValue(line);
                                (currentStream as StorageFile).SetDate(date);
                            } else {
                                MessageBox.Show("Stream is not file!\n" + line + "\nLine: " + (index + 1));
                            }

                            break;
                        }
                }
            }
            return index;
        }

        public void ParseScript(string buffer) {
            // Carriage returns are dropped so that CRLF and LF scripts split the same way.
            string[] lines = buffer.Replace("\r","").Split(new char[]{'\n'});

            // Property lines that come before any entry apply to Root.
            currentStream = Root;

            // Index 0 is taken as the opening line, so parsing starts at the second line and the
            // first line of the script is never read as a tag.
            ParseDirectory(Root, lines, 0, false);
        }

        public void ParseScript(FileInfo file) {
            // A missing file is ignored and Root stays unchanged.
            if (!file.Exists) return;

            using (StreamReader reader = file.OpenText()) {
                ParseScript(reader.ReadToEnd());
            }
        }

        public void ParseDirectory(string path) {
            Root.ParseDirectory(path, this);
        }
    }
}
