/*
 * Declares two enums whose members carry explicit integer codes: StorageType runs from Unknown (0)
 * to NA (6), and StorageTag runs from Unknown (0) to Date (12).
 */
namespace Lanrenex.Classes
{
	#region defines

	public enum StorageType
	{
		Unknown = 0x00000000,
		Online = 0x00000001,
		Offline = 0x00000002,
		Equal = 0x00000003,
		Different = 0x00000004,
        NF = 0x00000005,
        NA = 0x00000006,
	};

    /// <summary>
    /// Covers both item kinds (Directory, File, WebLink, Group, Notice) and item fields (Name
    /// through Date), all in one numbering.
    /// </summary>
    public enum StorageTag
	{
		Unknown = 0x00000000,
		// directory
		Directory = 0x00000001,
		// file
		File = 0x00000002,
		// weblink
		WebLink = 0x00000003,
		// group helper
		Group = 0x00000004,
		// notice
		Notice = 0x00000005,
		// name
		Name = 0x00000006,
		// content
		Content = 0x00000007,
        // description
		Description = 0x00000008,
        // size
		Size = 0x00000009,
		// hash
		Hash = 0x0000000A,
        // link
		Link = 0x0000000B,
		// date
		Date = 0x0000000C
	};

	#endregion
}
