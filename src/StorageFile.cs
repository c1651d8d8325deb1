/*
 * Represents a file node carrying a size, a hash and a date string. It formats its size in binary
 * units for display and for download progress, and measures its age from the date. It writes an
 * "F:" tag block, and in full mode adds Size, hexadecimal Hash and Date lines. Its StorageType
 * decides whether it counts as a network file and whether an age is computed.
 */
using System;

namespace Lanrenex.Classes
{
    public class StorageFile : StorageStream
    {
        public int Hash;
        public int Size;
        public string Date = "";

        /// <summary>
        /// A units value of -1 picks the largest unit the value reaches, 0 to 3 force B, KB, MB or
        /// GB, and any other value forces TB; digits sets the rounding, e.g. 1536 with -1 and 2
        /// gives 1.5 with the KB suffix.
        /// </summary>
        public static string GetSizeFormated(int value, int digits, int units, bool postfix)
        {
            if ((units == -1 && value < 1024) || units == 0)
                return value.ToString() + (postfix ? UILocalization.FindLocalValue("FileSizeB") : "");

            if ((units == -1 && value < (Math.Pow(1024, 2))) || units == 1)
                return Math.Round(value / 1024.0, digits).ToString() + (postfix ? UILocalization.FindLocalValue("FileSizeKB") : "");

            if ((units == -1 && value < (Math.Pow(1024, 3))) || units == 2)
                return Math.Round(value / Math.Pow(1024, 2), digits).ToString() + (postfix ? UILocalization.FindLocalValue("FileSizeMB") : "");

            if ((units == -1 && value < (Math.Pow(1024, 4))) || units == 3)
                return Math.Round(value / Math.Pow(1024, 3), digits).ToString() + (postfix ? UILocalization.FindLocalValue("FileSizeGB") : "");

            return Math.Round(value / Math.Pow(1024, 4), digits).ToString() + (postfix ? UILocalization.FindLocalValue("FileSizeTB") : "");
        }
		
	public int DaysPublished() {

            // An age is computed only for Online files; any other type, or an empty date, returns
            // 1000.
            if (this.StorageType != StorageType.Online)
                return 1000;


            if (Date.Length > 0) {

                string[] datetime = Date.Split(' ');

                if (datetime.Length > 0) {

                    // The first space-separated part has its dots turned into slashes and midnight
                    // appended, then is parsed under ru-RU, read day first, which this sets for
                    // the whole current thread; unparsable text throws from DateTime.Parse.
                    System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("ru-RU");

                    string dateText = datetime[0].Replace('.', '/') + " 00:00:00";
                    DateTime date = DateTime.Parse(dateText);
                    TimeSpan span = DateTime.Now.Subtract(date);

                    // The cast truncates toward zero, so a date within the last day, or a later
                    // date, gives 0 or a negative count.
                    return (int)span.TotalDays;
                }
            }

            return 1000;
        }

        /// <summary>
        /// The unit comes from Size, not from value, and both numbers are rounded to whole units,
        /// e.g. value 1048576 with Size 2097152 gives "1 / 2" with the MB suffix.
        /// </summary>
        public string GetDownloadFormat(int value)
        {
            if (Size < 1024)
            {
                return string.Format("{0} / {1} {2}", value, Size, UILocalization.FindLocalValue("FileSizeB"));
            }

            // Here degree is the exponent of the branch's upper bound, and dividing by 1024 to the
            // power degree-1 converts to the unit just below it.
            int degree = 2;
            if (Size < Math.Pow(1024, degree)) // KB
            {
                double v = Math.Round(value / Math.Pow(1024, degree - 1), 0);
                double ts = Math.Round(Size / Math.Pow(1024, degree - 1), 0);
                return string.Format("{0} / {1} {2}", v, ts, UILocalization.FindLocalValue("FileSizeKB"));
            }

            degree = 3;
            if (Size < Math.Pow(1024, degree)) // MB
            {
                double v = Math.Round(value / Math.Pow(1024, degree - 1), 0);
                double ts = Math.Round(Size / Math.Pow(1024, degree - 1), 0);
                return string.Format("{0} / {1} {2}", v, ts, UILocalization.FindLocalValue("FileSizeMB"));
            }

            degree = 4;
            if (Size < Math.Pow(1024, degree)) // GB
            {
                double v = Math.Round(value / Math.Pow(1024, degree - 1), 0);
                double ts = Math.Round(Size / Math.Pow(1024, degree - 1), 0);
                return string.Format("{0} / {1} {2}", v, ts, UILocalization.FindLocalValue("FileSizeGB"));
            }


            degree = 5;
            double r1 = Math.Round(value / Math.Pow(1024, degree - 1), 0);
            double r2 = Math.Round(Size / Math.Pow(1024, degree - 1), 0);
            return string.Format("{0} / {1} {2}", r1, r2, UILocalization.FindLocalValue("FileSizeTB"));
        }


        public int GetSize()
        {
            return Size;
        }

        public string GetSizeFormated()
        {
            return GetSizeFormated(Size, 2, -1, true);
        }

        public override int GetHash()
        {
            return Hash;
        }

        public string GetDate()
        {
            return Date;
        }

        public void SetSize(int size)
        {
            Size = size;
        }

        public void SetHash(int hash)
        {
            Hash = hash;
        }
		
        public void SetDate(string date) {
            Date = date;
        }
		
        public bool IsNetworkFile() {
			
            // Equal and Online count as network files; any other type, such as Different or NF,
            // does not.
            if (StorageType == StorageType.Equal || StorageType == StorageType.Online)
                return true;
				
            return false;				
        }

        public override string CalculateRootTags(bool full)
        {
            CalculateLevel();

            string RootTags = string.Format("F:{0}", ObjectName);

            foreach (StorageStreamDescription desc in Descriptions)
            {
                if (desc.Name != null)
                    RootTags += string.Format("\nName:{0} \"{1}\"", desc.Language, desc.Name);
                if (desc.Description != null)
                    RootTags += string.Format("\nDescription:{0} \"{1}\"", desc.Language, desc.Description.Replace("\r", "").Replace("\n", "\\n"));
            }

            if (full)
            {
              RootTags += string.Format("\nSize: {0}", GetSize());
              // The hash is written in hexadecimal, and a negative hash comes out in
              // two's-complement form, e.g. -1 becomes ffffffff.
              RootTags += string.Format("\nHash: {0}", Convert.ToString(GetHash(), 16));
              RootTags += string.Format("\nDate: {0}", GetDate());
            }

            return RootTags;
        }
    }
}
