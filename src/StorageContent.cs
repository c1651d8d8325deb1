/*
 * Represents a link entry that reports no hash and serializes as a "U:" block: one Name line and
 * one Description line per language that has them, then a Link line with the URL. It counts as
 * video when the URL contains a fixed substring.
 */
using System;
using System.Linq;

namespace Lanrenex.Classes
{
    public class StorageContent : StorageStream
    {
        public string Url = string.Empty;

        public override int GetHash()
        {
            return -1;
        }

        public override string CalculateRootTags(bool full)
        {
            CalculateLevel();

            string RootTags = string.Format("U:{0}", ObjectName);

            foreach (StorageStreamDescription desc in Descriptions)
            {
                if (desc.Name != null)
                    RootTags += string.Format("\nName:{0} \"{1}\"", desc.Language, desc.Name);
                if (desc.Description != null)
                    RootTags += string.Format("\nDescription:{0} \"{1}\"", desc.Language, desc.Description);
            }

            RootTags += string.Format("\nLink:{0}", Url);

            return RootTags;
        }

        public bool IsVideo() 
        {
            // This is a plain case-sensitive substring test, so an empty Url gives false.
            return Url.Contains("youtu");
        }
    }
}
