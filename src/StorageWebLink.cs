/*
 * Stores the target URL of a web link entry and writes the entry back as script text.
 */
namespace Lanrenex.Classes {
    public class StorageWebLink : StorageStream {
        public string Link;

        public void SetLink(string link) {
            Link = link;
        }

        public string GetLink() {
            return Link;
        }

        public override int GetHash() {
            return -1;
        }

        /// <summary>
        /// Refreshes the level, then writes an L: line, the Name and Description lines for each
        /// language, and a final Link: line with the stored URL.
        /// </summary>
        public override string CalculateRootTags(bool full) {
            CalculateLevel();

            string buffer = string.Format("L:{0}", ObjectName);

            foreach (StorageStreamDescription strDesc in Descriptions) {
                if (strDesc.Name != null)
                    buffer += string.Format("\nName:{0} \"{1}\"", strDesc.Language, strDesc.Name);
                if (strDesc.Description != null)
                    buffer += string.Format("\nDescription:{0} \"{1}\"", strDesc.Language, strDesc.Description);
            }

            buffer += string.Format("\nLink:{0}", GetLink());

            return buffer;
        }
    }
}
