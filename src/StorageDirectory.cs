/*
 * A directory node in the storage tree holds child streams, finds them by name ignoring case,
 * merges a local folder of zips and subfolders into the tree, and writes the tree back as tag
 * text. ParseDirectory walks the folder recursively and hands each zip not yet in the tree, with
 * its ROOT.CS script, to the parent hierarchy. A known online file is instead marked Equal or
 * Different by CRC while the default storage type is NF. Subfolders reuse a matching child
 * directory or get a new one with a back entry, and CalculateRootTags, HasFileUpdates and
 * HasNewFiles recurse through Files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Ionic.Zip;
using System.Windows.Forms;

namespace Lanrenex.Classes
{
    public class StorageDirectory : StorageStream
    {
        public List<StorageStream> Files = new List<StorageStream>();

        /// <summary>
        /// A new directory starts as ROOT at level -1; ParseDirectory and CreateBackButton
        /// overwrite ObjectName for the nodes they create.
        /// </summary>
        public StorageDirectory()
        {
            ObjectName = "ROOT";
            Level = -1;
        }

        public override int GetHash()
        {
            return -1;
        }

        public void ShowHierarchy()
        {
            foreach (StorageStream stream in Files)
            {
                if (stream is StorageDirectory)
                    ((StorageDirectory)stream).ShowHierarchy();

            }
        }

        /// <summary>
        /// Returns the first direct child whose name matches after upper-casing both names, or
        /// null; nested directories are not searched.
        /// </summary>
        public StorageStream SearchStream(string objectName) {
                     
            foreach (StorageStream stream in Files)
            {
                 if (stream.ObjectName.ToUpper() == objectName.ToUpper())
				    return stream;
            }
			
	    return null;		
	}

	
        /// <summary>
        /// All four typed searches return the first name match only if it has the wanted type, so a
        /// file listed before a directory of the same name makes SearchDirectory return null.
        /// </summary>
        public StorageDirectory SearchDirectory(string objectName) {
		
            StorageStream stream = SearchStream(objectName);	
		
            if (stream is StorageDirectory)
					       	  
                return (StorageDirectory)stream;

	    return null;		
	}


	public StorageFile SearchFile(string objectName) {
		
            StorageStream stream = SearchStream(objectName);
			

	    if (stream is StorageFile)
	          return (StorageFile)stream;

	    return null;		
	}


	public StorageWebLink SearchWebLink(string objectName) {

            StorageStream stream = SearchStream(objectName);


            if (stream is StorageWebLink)
                return (StorageWebLink)stream;

            return null;
        }


	public StorageGroup SearchGroup(string objectName) {
		
            StorageStream stream = SearchStream(objectName);
			

	    if (stream is StorageGroup)
	          return (StorageGroup)stream;

	    return null;		
	}
		
	
	/// <summary>
	/// The BACK child uses ".." as both name and description in the current language and is
	/// inserted at index 0 so it comes first in Files.
	/// </summary>
	public StorageDirectory CreateBackButton() {
		
            StorageDirectory dir = new StorageDirectory();
			
            dir.ObjectName = "BACK";
            dir.SetDescription("..", UILocalization.CurrentLanguage);
            dir.SetName("..", UILocalization.CurrentLanguage);
            Files.Insert(0, dir);					
			
            return dir;			
	}


        /// <summary>
        /// Adds a local zip under its own file name. Its ROOT.CS entry (UTF-16, like RUN.CS) gives
        /// the names and descriptions; a zip without one shows its file name as its name.
        /// </summary>
        public void ParseZip(string path, StorageHierarchy parentHierarchy)
        {
            // Without a ROOT.CS entry the script is an "F:" line with an empty object name plus
            // the zip's file name as its name, e.g. a path ending in a.zip gives Name with
            // "a.zip".
            string script = string.Format("F:\nName:{0} \"{1}\"", UILocalization.CurrentLanguage, new FileInfo(path).Name);

            using (ZipFile zip = new ZipFile(path))
            {
                // The indexer gives null for a missing entry, which keeps the default script.
                ZipEntry entry = zip["ROOT.CS"];
                if (entry != null)
                {
                    using (StreamReader reader = new StreamReader(entry.OpenReader(), Encoding.Unicode))
                        script = reader.ReadToEnd();
                }
            }

            // Carriage returns are stripped so CRLF and LF scripts split into the same lines
            // before the hierarchy parses them into this directory along with the zip path.
            parentHierarchy.ParseDirectory(this, script.Replace("\r", "").Split('\n'), -1, true, path);
        }

	
	public void ParseDirectory(string path, StorageHierarchy parentHierarchy) {
		
							
            DirectoryInfo dir = new DirectoryInfo(path);			
	    FileInfo[] files = dir.GetFiles();
			

            //Search zips
            foreach (FileInfo file in files)
            {
                // The extension is compared upper-cased, so .zip and .ZIP both match; other files
                // are ignored.
                if (file.Extension.ToUpper() == ".ZIP")
                {
                    StorageFile node = SearchFile(file.Name);					
					
                    // A zip already in the tree, found by its file name as ObjectName, is not
                    // parsed again; only its status may change.
                    if (node != null) // The file is already exist
                    {
                        if (node.StorageType == StorageType.Online && StorageStream.DefaultStorageType == StorageType.NF)
                        {
                            // The stored hash is compared with the CRC-32 of the local zip, giving
                            // Equal when they match and Different otherwise.
                            bool crcEqual = node.GetHash() == CoreExecuter.Crc32(file.FullName);
                            node.StorageType = crcEqual ? StorageType.Equal : StorageType.Different;
                        }
                    }
                    else
                    {
                        // A zip that fails to open or parse is logged and reported in a message
                        // box, and the scan goes on with the next file.
                        try
                        {
                            ParseZip(file.FullName, parentHierarchy);
                        }
                        catch (Exception e)
                        {
                            Program.log.Write(e.Message);
                            MessageBox.Show(string.Format("Can not rean '{0}'", file.FullName));
                        }
                    }
                }

            }


            //Search directoryes
            DirectoryInfo[] directories = dir.GetDirectories();

            foreach (DirectoryInfo directory in directories)
            {
                string nextPath = path + "\\" + directory.Name;

                // An existing child directory is merged with the subfolder's contents recursively
                // rather than duplicated.
                StorageDirectory subDir = SearchDirectory(directory.Name);

                if (subDir != null)
                {
                    subDir.ParseDirectory(nextPath, parentHierarchy);
                }
                else
                {
                    StorageDirectory newDir = new StorageDirectory();
                    newDir.ObjectName = directory.Name;
                    newDir.SetName(directory.Name, UILocalization.CurrentLanguage);
                    newDir.SetParentStream(this);

                    // The new directory is parsed fully before it is added to Files.
                    newDir.ParseDirectory(nextPath, parentHierarchy);

                    Files.Add(newDir);
                    // Only a directory that has a ParentStream gives its new subdirectories a back
                    // entry, so folders directly under a parentless root get none.
                    if (ParentStream != null)
                        newDir.CreateBackButton();
                }
            }

        }


        /// <summary>
        /// Level 0 writes only its children's blocks, each wrapped in newlines, with no D: line of
        /// its own, and RootTags stays null if no child qualifies. Deeper levels write a D: block
        /// and, when full is set, each child's block indented by a tab.
        /// </summary>
        public override string CalculateRootTags(bool full)
        {
            CalculateLevel();

            string RootTags = null;

            if (Level == 0)
            {
                foreach (StorageStream stream in Files)
                {
                    // At level 0 only Equal or Online files are written, and empty directories are
                    // dropped; BACK entries have no children, so they fall under this rule.
                    if (stream is StorageFile && !((StorageFile)stream).IsNetworkFile())
                        continue;

                    if (stream is StorageDirectory && ((StorageDirectory)stream).Files.Count == 0)
                        continue;

                    RootTags += "\n" + stream.CalculateRootTags(full) + "\n";
                }
            }
            else
            {
                RootTags = string.Format("D:{0}", ObjectName);

                foreach (StorageStreamDescription desc in Descriptions)
                {
                    if (desc.Name != null)
                        RootTags += string.Format("\nName:{0} \"{1}\"", desc.Language, desc.Name);
                    if (desc.Description != null)
                        RootTags += string.Format("\nDescription:{0} \"{1}\"", desc.Language, desc.Description);
                }

                if (full)
                { 
                
                    foreach (StorageStream stream in Files)
                    {
                        // Below level 0 the filter differs: only files of type NF are skipped.
                        if (stream is StorageFile && ((StorageFile)stream).StorageType == StorageType.NF)
                            continue;

                        if (stream is StorageDirectory && ((StorageDirectory)stream).Files.Count == 0)
                            continue;

                        // Each line break in a child's text gets a tab, so nesting adds one tab
                        // per level, e.g. "F:a\nSize: 3" becomes "\n\n\tF:a\n\tSize: 3\n".
                        RootTags += "\n\n\t" + stream.CalculateRootTags(full).Replace("\n", "\n\t") + "\n";
                    }
                }
            }

            return RootTags;
        }

		
	/// <summary>
	/// Returns true as soon as any file at any depth has type Different; a subdirectory without
	/// updates does not end the loop.
	/// </summary>
	public bool HasFileUpdates()	{
		
            foreach (StorageStream f in Files)
            {
                if (f is StorageDirectory)
                {
                    StorageDirectory dir = (StorageDirectory)f;

                    if (!dir.HasFileUpdates())
                        continue;

                    return true;
                }


                if (f is StorageFile)
                {
                    StorageFile file = (StorageFile)f;

                    if (file.StorageType == StorageType.Different)
                        return true;
                }						
            }

            return false;			
	}


	/// <summary>
	/// Uses the same depth-first walk, but returns true for a file published fewer than 5 days ago;
	/// DaysPublished gives 1000 for non-online or undated files, so they never count.
	/// </summary>
	public bool HasNewFiles() {
		
            foreach (StorageStream f in Files) {
		
                if (f is StorageDirectory) {
			
                    StorageDirectory dir = (StorageDirectory)f;
			
                    if (!dir.HasNewFiles())
                        continue;
					
                    return true;				
                }

						
                if (f is StorageFile) {
			
                    StorageFile file = (StorageFile)f;
			
                    int days = file.DaysPublished();
                    if (days < 5)
                        return true;					
                }						
            }
						
            return false;			
	}
    }
}
