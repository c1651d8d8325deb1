/*
 * Defines the common node of the storage tree: a name, a depth, a parent link and names and
 * descriptions per language. Subclasses supply the hash and the script text, while this base walks
 * the parent chain to find the top node, the depth and the path. Name and description lookups fall
 * back from the requested language to ENG and then to any language.
 */
using System;
using System.Collections.Generic;


namespace Lanrenex.Classes {
    public abstract class StorageStream {
        public static StorageType DefaultStorageType = StorageType.Offline;
        /// <summary>
        /// Each stream copies the static default when it is constructed, so a later change to
        /// DefaultStorageType affects only streams created afterwards.
        /// </summary>
        public StorageType StorageType = DefaultStorageType;

        public StorageStream ParentStream = null;

        public string ObjectName;
        public int Level = 0;

        public List<StorageStreamDescription> Descriptions = new List<StorageStreamDescription>();

        public abstract int GetHash();
        public abstract string CalculateRootTags(bool full);


        public StorageStream GetParentStream() {
            return ParentStream;
        }

        public StorageStream GetBaseStream() {
            if (ParentStream != null)
                return ParentStream.GetBaseStream();
            
            return this;
        }

        /// <summary>
        /// Uses the parent's stored Level without recomputing it, so the parent's Level must be
        /// current first. A node without a parent is level 0.
        /// </summary>
        public int CalculateLevel() {
            if (ParentStream != null)
                return Level = ParentStream.Level + 1;

            return Level = 0;
        }

        public bool HasName(string lang) {
            foreach (var desc in Descriptions) {
                // SetName and SetDescription store languages in upper case, so the lookup
                // upper-cases lang; a null lang throws.
                if (desc.Language == lang.ToUpper() && desc.Name != null)
                    return true;
            }

            return false;
        }

        public bool HasDescription(string lang) {
            foreach (var desc in Descriptions) {
                if (desc.Language == lang.ToUpper() && desc.Description != null)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Falls back in three passes: the requested language, then ENG, then the first entry with
        /// any name, and otherwise Undefined. With only a DEU name, GetName("eng") returns the DEU
        /// name.
        /// </summary>
        public string GetName(string lang) {
            foreach (var desc in Descriptions) {
                if (desc.Language == lang.ToUpper() && desc.Name != null)
                    return desc.Name;
            }

            foreach (var desc in Descriptions) {
                if (desc.Language == "ENG" && desc.Name != null)
                    return desc.Name;
            }

            foreach (var desc in Descriptions) {
                if (desc.Name != null)
                    return desc.Name;
            }

            return "Undefined";
        }

        public string GetDescription(string lang) {
            foreach (var desc in Descriptions) {
                if (desc.Language == lang.ToUpper() && desc.Description != null)
                    return desc.Description;
            }
            
            foreach (var desc in Descriptions) {
                if (desc.Language == "ENG" && desc.Description != null)
                    return desc.Description;
            }

            foreach (var desc in Descriptions) {
                if (desc.Description != null)
                    return desc.Description;
            }

            return "Undefined";
        }

        public void SetParentStream(StorageStream stream) {
            ParentStream = stream;
        }

        public void SetName(string name, string lang) {
            foreach (var desc in Descriptions) {
                // An existing entry for the language is updated in place, even one that so far
                // holds only a description, so each language keeps a single entry.
                if (desc.Language == lang.ToUpper()) {
                    desc.Name = name;
                    return;
                }
            }

            var streamDescription = new StorageStreamDescription();
            streamDescription.Language = lang.ToUpper();
            streamDescription.Name = name;
            Descriptions.Add(streamDescription);
        }

        public void SetDescription(string description, string lang) {
            foreach (var desc in Descriptions) {
                if (desc.Language == lang.ToUpper()) {
                    desc.Description = description;
                    return;
                }
            }

            var streamDescription = new StorageStreamDescription();
            streamDescription.Language = lang.ToUpper();
            streamDescription.Description = description.Replace("\\n", "\n");
            Descriptions.Add(streamDescription);
        }

        /// <summary>
        /// Builds the path recursively. The top node returns Program.Account.GetRootLocal(), and
        /// each lower node appends its ObjectName, plus a slash for directories. A file a.txt in
        /// Docs under the top node gives the root path followed by Docs/a.txt.
        /// </summary>
        public string GetPath() {
            string path = null;

            if (ParentStream != null) {
                path = ParentStream.GetPath() + ObjectName;
                if (this is StorageDirectory) {
                    path += "/";
                }

                return path;
            }

            return Program.Account.GetRootLocal();
        }
    }
}
