/*
 * Represents a group node that reports no hash and serializes as a "G:" block of per-language Name
 * and Description lines. Unlike directories it lists no children, and unlike files it neither
 * escapes line breaks in descriptions nor adds size data.
 */
namespace Lanrenex.Classes
{
    public class StorageGroup : StorageStream
    {
        public override int GetHash()
        {
            return -1;
        }

        public override string CalculateRootTags(bool full)
        {
            CalculateLevel();

            string RootTags = string.Format("G:{0}", ObjectName);

            foreach (StorageStreamDescription desc in Descriptions)
            {
                if (desc.Name != null)
                    RootTags += string.Format("\nName:{0} \"{1}\"", desc.Language, desc.Name);
                if (desc.Description != null)
                    RootTags += string.Format("\nDescription:{0} \"{1}\"", desc.Language, desc.Description);
            }

            return RootTags;
        }
    }
}
