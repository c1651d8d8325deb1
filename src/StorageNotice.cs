/*
 * Represents a notice entry. It reports -1 as its hash and writes itself back as an N: line with
 * its Name and Description lines.
 */
using System;


namespace Lanrenex.Classes {
    public class StorageNotice : StorageStream {
        public override int GetHash() {
            return -1;
        }

        public override string CalculateRootTags(bool full) {
            CalculateLevel();

            string buffer = string.Format("N:{0}", ObjectName);

            foreach (StorageStreamDescription strDesc in Descriptions) {
                if (strDesc.Name != null)
                    buffer += string.Format("\nName:{0} \"{1}\"", strDesc.Language, strDesc.Name);
                // Newlines in descriptions are written as a literal backslash-n, which the parser
                // turns back into newlines.
                if (strDesc.Description != null)
                    buffer += string.Format("\nDescription:{0} \"{1}\"", strDesc.Language, strDesc.Description.Replace("\r", "").Replace("\n", "\\n"));
            }


            return buffer;
        }
    }
}
