using System.Drawing;
using System.IO;

namespace Lanrenex.Properties
{
    /// <summary>
    /// The program's embedded images and the offline installer program. The art isn't held by
    /// this project, so every image is the same blank placeholder.
    /// </summary>
    internal class Resources
    {
        private static Stream GetStream(string name)
        {
            return typeof(Resources).Assembly.GetManifestResourceStream("Lanrenex.Resources." + name);
        }

        private static Bitmap Blank
        {
            get { return new Bitmap(GetStream("Blank.png")); }
        }

        internal static Bitmap Folder { get { return Blank; } }
        internal static Bitmap Link { get { return Blank; } }
        internal static Bitmap Ok { get { return Blank; } }
        internal static Bitmap Ok_W { get { return Blank; } }
        internal static Bitmap NotFound { get { return Blank; } }
        internal static Bitmap NotFound_W { get { return Blank; } }
        internal static Bitmap Cloud { get { return Blank; } }
        internal static Bitmap Cloud_W { get { return Blank; } }
        internal static Bitmap Offline { get { return Blank; } }
        internal static Bitmap Offline_W { get { return Blank; } }
        internal static Bitmap Update { get { return Blank; } }
        internal static Bitmap Update_W { get { return Blank; } }
        internal static Bitmap UpdateNoticeAni { get { return Blank; } }

        internal static byte[] UnionOfflineInstaller
        {
            get
            {
                using (Stream stream = GetStream("UnionOfflineInstaller.exe"))
                using (BinaryReader reader = new BinaryReader(stream))
                    return reader.ReadBytes((int)stream.Length);
            }
        }
    }
}
