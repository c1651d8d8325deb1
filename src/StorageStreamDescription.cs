/*
 * Holds one language's display name and description for a stream.
 */
namespace Lanrenex.Classes {
    public class StorageStreamDescription {
        public string Language;

        public string Name;
        public string Description;
    }
}
