/*
 * Shows one StorageFile as a tile: name, description, date and a storage-status icon, with context
 * menus and click actions to download, run, upload or manage the file. Downloads and uploads go
 * through one NetStream, whose progress callbacks push every UI change through Invoke. Running a
 * product reads a script and a locale from the product zip, hands them to CoreExecuter and answers
 * its commands in ExecCommand. Those commands cover dialogs, zip extraction, registry lookups and
 * recent solution links. The progress view's visibility is the busy flag: BeginExecute shows it,
 * EndExecute and DownloadProcessEnd hide it, and clicks while busy cancel the transfer. The
 * UpdateLine timer sets the base tile's hasUpdate and hasNew flags, which drive its border
 * animation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using Ionic.Zip;
using System.Diagnostics;
using System.Collections;
using Application = System.Windows.Forms.Application;
using Timer = System.Windows.Forms.Timer;
using Microsoft.Win32;

namespace Lanrenex.Classes
{
    public class ViewProduct : RoundShapeInteractive
    {
        /// <summary>
        /// Backing field of storageFile. UpdateStorage, Frame_ClickRight and Frame_ClickLeft read
        /// it with a null check, so they also work before a file is assigned.
        /// </summary>
        public StorageFile storageFile_ = null;
        private string Date_;
        /// <summary>
        /// Created once in the constructor and shared by download, upload, delete, cancel and the
        /// upload of the root listing.
        /// </summary>
        private NetStream netStream;
        /// <summary>
        /// Collects the text of Message commands during one run. ResetLog clears it before the run
        /// and SaveLog writes it afterwards.
        /// </summary>
        private string LogMessages;
        public string Date
        {
            get
            {
                return Date_;
            }
            set
            {
                Date_ = value;
                // The DateText label shows the value immediately.
                DateText.Text = value;
            }
        }
        public string TextDescription
        {
            get
            {
                return Description.Text;
            }
            set
            {
                // The tile's width is saved and put back around the text change. The new text can
                // then change only the height, through the SizeChanged handlers.
                int savedWidth = this.Width;
                Description.Text = value;
                this.Width = savedWidth;
            }
        }
        public string TextName
        {
            get
            {
                return ProductName.Text;
            }
            set
            {
                ProductName.Text = value;
            }
        }
        public StorageType Storage
        {
            get
            {
                return _Storage;
            }
            set
            {
                // The storage file's StorageType is written before the tile state, so storageFile
                // must be set before Storage is assigned. Frame_ClickLeft switches on
                // storageFile.StorageType and Frame_ClickRight on this property; this setter keeps
                // the two equal.
                storageFile.StorageType = value;
                _Storage = value;
                UpdateStorage();
            }
        }
        private StorageType _Storage = StorageType.Offline;
        public StorageFile storageFile
        {
            get { return storageFile_; }
            set
            {
                storageFile_ = value;
                // Size 0 means not yet known. If the local file exists, its length and CRC32 are
                // filled in; a missing file leaves the size at 0. Forward slashes in the stored
                // path become backslashes for this check. Assigning null throws here.
                if (storageFile_.GetSize() == 0)
                {
                    FileInfo info = new FileInfo(storageFile_.GetPath().Replace("/", "\\"));
                    if (info.Exists)
                    {
                        storageFile_.SetSize((int)info.Length);
                        storageFile_.SetHash(CoreExecuter.Crc32(info.FullName));
                    }
                }
            }
        }
        private ToolTip toolTip = new ToolTip();
        /// <summary>
        /// Maps Storage to the indicator image (the _W variant in the light theme), the tooltip,
        /// and the status text and colour. RemoveAll first clears the previous tooltip. Offline
        /// shows the green OK state only when the local file exists. Otherwise, including before
        /// any file is set, it shows the offline icon with empty status text.
        /// </summary>
        public void UpdateStorage()
        {
            toolTip.RemoveAll();
            switch (Storage)
            {
                //Synchronously Green Check Mark
                case StorageType.Equal:
                    Indicator.Image = Program.LightTheme ? Properties.Resources.Ok_W : Properties.Resources.Ok;
                    toolTip.ToolTipTitle = UILocalization.FindLocalValue("FileEqual");
                    toolTip.SetToolTip(Indicator, UILocalization.FindLocalValue("FileEqualDesc"));
                    statusName.Text = UILocalization.FindLocalValue("FileStatusNameEqual");
                    statusName.ForeColor = Program.LightTheme ? Color.MediumSeaGreen : Color.LightGreen;
                    break;
                //Not Found Red Cross Mark
                case StorageType.NF:
                    Indicator.Image = Program.LightTheme ? Properties.Resources.NotFound_W : Properties.Resources.NotFound;
                    toolTip.ToolTipTitle = UILocalization.FindLocalValue("FileNF");
                    toolTip.SetToolTip(Indicator, UILocalization.FindLocalValue("FileNFDesc"));
                    statusName.Text = UILocalization.FindLocalValue("FileStatusNameNF");
                    statusName.ForeColor = Color.Red;
                    break;
                case StorageType.Online:
                    Indicator.Image = Program.LightTheme ? Properties.Resources.Cloud_W : Properties.Resources.Cloud;
                    toolTip.ToolTipTitle = UILocalization.FindLocalValue("FileOnline");
                    toolTip.SetToolTip(Indicator, UILocalization.FindLocalValue("FileOnlineDesc"));
                    statusName.Text = UILocalization.FindLocalValue("FileStatusNameOnline");
                    statusName.ForeColor = Color.DeepSkyBlue;
                    break;
                //Local file not equal to server
                case StorageType.Different:
                    Indicator.Image = Program.LightTheme ? Properties.Resources.Update_W : Properties.Resources.Update;
                    toolTip.ToolTipTitle = UILocalization.FindLocalValue("FileDifferent");
                    toolTip.SetToolTip(Indicator, UILocalization.FindLocalValue("FileDifferentDesc"));
                    statusName.Text = UILocalization.FindLocalValue("FileStatusNameDifferent");
                    statusName.ForeColor = Color.Coral;
                    break;
                //File is stored locally
                case StorageType.Offline:
                    {
                        if (storageFile_ != null)
                        {
                            FileInfo info = new FileInfo(storageFile_.GetPath());
                            if (info.Exists)
                            {
                                Indicator.Image = Program.LightTheme ? Properties.Resources.Ok_W : Properties.Resources.Ok;
                                toolTip.ToolTipTitle = UILocalization.FindLocalValue("FileEqual");
                                toolTip.SetToolTip(Indicator, UILocalization.FindLocalValue("FileEqualDesc"));
                                statusName.Text = UILocalization.FindLocalValue("FileStatusNameOffline");
                                statusName.ForeColor = Program.LightTheme ? Color.MediumSeaGreen : Color.LightGreen;
                                break;
                            }
                        }
                        Indicator.Image = Program.LightTheme ? Properties.Resources.Offline_W : Properties.Resources.Offline;
                        toolTip.ToolTipTitle = UILocalization.FindLocalValue("FileOffline");
                        toolTip.SetToolTip(Indicator, UILocalization.FindLocalValue("FileOfflineDesc"));
                        statusName.Text = "";
                        statusName.ForeColor = Color.Gray;
                    }
                    break;
            }
        }
        /// <summary>
        /// UpdateStorage runs before any file is assigned, so it takes the Offline branch with
        /// storageFile_ null and shows the offline icon.
        /// </summary>
        public ViewProduct()
        {
            InitializeComponent();
            UpdateStorage();
            netStream = NetStream.CreateStream();
            toolTip.UseAnimation = true;
            toolTip.IsBalloon = true;
            toolTip.AutoPopDelay = 20000;
            toolTip.ToolTipIcon = ToolTipIcon.Info;
        }
        private void Description_SizeChanged(object sender, EventArgs e)
        {
            // Capping the label width at Width - 8 makes the auto-sized text wrap, and the tile
            // height follows it. For example, a name 18 pixels high and a description wrapping to
            // 32 give a height of 18 + 32 + 60 = 110.
            Description.MaximumSize = new Size(this.Width - 8, 1000);
            this.Height = ProductName.Height + Description.PreferredSize.Height + 60;
        }

        private void ViewProduct_SizeChanged(object sender, EventArgs e)
        {
            Description.MaximumSize = new Size(this.Width - 8, 1000);
            // Same wrap limit, but this handler adds 40, so the same 18 and 32 give 90.
            this.Height = ProductName.Height + Description.PreferredSize.Height + 40;
        }

        private void ViewProduct_MouseEnter(object sender, EventArgs e)
        {
            // Every child control shares this handler and the MouseLeave one, so moving over any
            // part of the tile calls FadeIn and FadeOut.
            FadeIn();
        }

        private void ViewProduct_MouseLeave(object sender, EventArgs e)
        {
            FadeOut();
        }
        delegate void SyncFunction();
        /// <summary>
        /// Called from the progress callback. It applies the final state first; Unknown leaves
        /// Storage as it was. It then waits one second on the calling thread so the last status
        /// stays readable. Finally it restores the description and hides the progress view, which
        /// ends the busy state that IsExecute reports.
        /// </summary>
        private void DownloadProcessEnd(StorageType type)
        {
            if (type != StorageType.Unknown)
                Sync(new SyncFunction(() =>
                {
                    Storage = type;
                }));
            System.Threading.Thread.Sleep(1000);
            Sync(new SyncFunction(() =>
            {
                FadeOut(4);
                Description.Visible = true;
                viewDownload1.Visible = false;
            }));
        }
        /// <summary>
        /// Runs the function on the control's thread through Control.Invoke, which blocks the
        /// caller until the function returns. Every UI change in the progress callbacks goes
        /// through here.
        /// </summary>
        private void Sync(SyncFunction function)
        {
            Invoke(new MethodInvoker(() => { function(); }));
        }
        /// <summary>
        /// Progress callback for NetStream. A value of -1 means initialization failed and -2 means
        /// cancelled; each shows an error and ends with Unknown. A value of 0 marks the start. Any
        /// other value is the byte count so far, compared with the file size: for a 1000-byte file,
        /// 400 shows progress and 1000 ends with Equal. Exceptions are logged and written to the
        /// console, not rethrown.
        /// </summary>
        private void DownloadProcess(int value)
        {
            try
            {
                // Once the tile is no longer on a form, further progress is ignored.
                if (this.ParentForm == null) return;
                if (value == -1)
                {
                    Sync(new SyncFunction(() =>
                    {
                        ErrorExecute(UILocalization.FindLocalValue("NetError"), UILocalization.FindLocalValue("NetInitializationFailed"));
                        viewDownload1.Refresh();
                    }));
                    DownloadProcessEnd(StorageType.Unknown);
                    return;
                }
                if(value == -2)
                {
                    Sync(new SyncFunction(() =>
                    {
                        ErrorExecute(UILocalization.FindLocalValue("NewDownloadCancel"),null);
                        viewDownload1.Refresh();
                    }));
                    DownloadProcessEnd(StorageType.Unknown);
                    return;
                }
                if (value == 0)
                {
                    Sync(new SyncFunction(() =>
                    {
                        viewDownload1.Title = UILocalization.FindLocalValue("NetDownloading");
                    }));
                }
                viewDownload1.Max = storageFile.GetSize();
                viewDownload1.Value = value;
                Sync(new SyncFunction(() =>
                {
                    // GetDownloadFormat builds the progress text from the current value.
                    viewDownload1.Description.Text = storageFile.GetDownloadFormat(value);
                }));
                if (viewDownload1.Value >= viewDownload1.Max)
                {
                    Sync(new SyncFunction(() =>
                    {
                        viewDownload1.Title = UILocalization.FindLocalValue("NetDownloadSuccess");
                        viewDownload1.StatusColor = Program.LightTheme ? Color.MediumSeaGreen : Color.LightGreen;
                    }));
                    DownloadProcessEnd(StorageType.Equal);
                }
            }
            catch(Exception error)
            {
                Program.log.Write(error.Message);
                Console.WriteLine(error.Message);
            }
        }
        /// <summary>
        /// Reuses the download progress display for uploads. When the value reaches the maximum,
        /// UpdateContentOrder_Local rewrites and uploads the root listing, and then
        /// DownloadProcess(-1) is called.
        /// </summary>
        private void UploadProcess(int value)
        {
            DownloadProcess(value);
            if (value >= viewDownload1.Max)
            {
                UpdateContentOrder_Local();
                DownloadProcess(-1);
            }
        }
        private void ResetLog()
        {
            LogMessages = "";
        }
        private void SaveLog()
        {
            // Writes exec.log in the current directory, replacing any previous content.
            using (StreamWriter file = new StreamWriter("exec.log"))
            {
                file.Write(LogMessages);
            }
        }
        /// <summary>
        /// One registered installation: DTE is the full class key name, CLSID its class id,
        /// FullName the executable path, VersionString a suffix such as 16.0, and Version the
        /// mapped year, or 0.
        /// </summary>
        public struct VisualStudioInfo
        {
            public string DTE;
            public string CLSID;
            public string FullName;
            public string VersionString;
            public int Version;
        }

        /// <summary>
        /// Scans the subkey names of HKLM\SOFTWARE\Classes for those starting with
        /// VISUALSTUDIO.DTE., ignoring case. A missing key gives an empty array. The key is
        /// disposed before filtering because the names are already copied into an array.
        /// </summary>
        private string[] SearchInstalledVisualStudiosDTE()
        {
            RegistryKey classes = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Classes");
            if (classes == null)
                return new string[0];
            List<string> values = new List<string>();
            string[] subkeys = classes.GetSubKeyNames();
            classes.Dispose();
            foreach (string key in subkeys)
            {
                if(key.ToUpper().StartsWith("VISUALSTUDIO.DTE."))
                {
                    values.Add(key);
                }
            }
            return values.ToArray();
        }
        /// <summary>
        /// Reads the default value of LocalServer32 for the CLSID in the 32-bit view under
        /// WOW6432Node. Returns null when that key is missing.
        /// </summary>
        private string GetInstalledVisualStudioFile(string CLSID)
        {
            Console.WriteLine("CLSID: " + CLSID);
            RegistryKey clsid = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\WOW6432Node\Classes\CLSID\" + CLSID + @"\LocalServer32");
            if(clsid != null)
            {
                string file = (string)clsid.GetValue("");
                clsid.Dispose();
                return file;
            }
            return null;
        }
        /// <summary>
        /// Turns the version suffix into the year that SearchVisualStudioDirectory compares
        /// against. Unlisted suffixes such as 13.0 give 0.
        /// </summary>
        private int GetInstalledVisualStudioVersion(string DTE)
        {
            switch (DTE)
            {
                case "8.0": return 2005;
                case "9.0": return 2008;
                case "10.0": return 2010;
                case "11.0": return 2012;
                case "12.0": return 2013;
                case "14.0": return 2015;
                case "15.0": return 2017;
                case "16.0": return 2019;
            }
            return 0;
        }
        /// <summary>
        /// Builds one entry per class key that has both a CLSID default value and a LocalServer32
        /// path, and skips the others. Any exception is shown in a message box, and the entries
        /// collected so far are returned.
        /// </summary>
        private VisualStudioInfo[] GetInstalledVisualStudiosInfo()
        {
            List<VisualStudioInfo> values = new List<VisualStudioInfo>();
            try
            {
                string[] DTEs = SearchInstalledVisualStudiosDTE();
                foreach (string DTE in DTEs)
                {
                    RegistryKey classes = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Classes\" + DTE + @"\CLSID");
                    if (classes != null)
                    {
                        VisualStudioInfo info = new VisualStudioInfo();
                        info.DTE = DTE;
                        info.CLSID = (string)classes.GetValue("");
                        classes.Dispose();
                        if (info.CLSID != null)
                        {
                            info.FullName = GetInstalledVisualStudioFile(info.CLSID);
                            if (info.FullName != null)
                            {
                                // Strips surrounding backslashes and then quotes, so a stored
                                // value such as "C:\Tools\app.exe" in quotes becomes
                                // C:\Tools\app.exe.
                                info.FullName = info.FullName.Trim(new char[] { '\\' }).Trim(new char[] { '"' });
                                Console.WriteLine("info.FullName: " + info.FullName);
                                Console.WriteLine("Try to remove");
                                // Removes the 17 characters of the VISUALSTUDIO.DTE. prefix. For
                                // example, VisualStudio.DTE.16.0 leaves 16.0, which maps to 2019.
                                string version = DTE.Remove(0, 17);
                                info.VersionString = version;
                                info.Version = GetInstalledVisualStudioVersion(version);
                                values.Add(info);
                            }
                        }
                    }
                }
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message);
            }
            return values.ToArray();
        }
        /// <summary>
        /// Handler that CoreExecuter calls while a product runs. Each command reads its arguments
        /// from CoreExecuter's stack in the order shown and may push a result back. The return
        /// value is 1 or 0 for accepted or cancelled dialogs, -1 when an extraction is aborted, 1
        /// or 0 for ReadResource, and 0 otherwise. Unknown codes return 0 and leave the stack
        /// alone.
        /// </summary>
        public int ExecCommand(CoreExecuter.CommandID code)
        {
            int result = 0;
            switch (code)
            {
                case CoreExecuter.CommandID.Message:
                    {
                        string value = CoreExecuter.Stack_PeekString();
                        // Lines accumulate in LogMessages and reach disk only when SaveLog runs
                        // after the whole execution.
                        LogMessages += value + "\n";
                        break;
                    }
                case CoreExecuter.CommandID.OpenFolderDialog:
                    {
                        // The argument is a default directory, optionally followed by | and a
                        // directory to apply after selection. C:\Games|Data sets both.
                        string[] values = CoreExecuter.Stack_PeekString().Split('|');
                        string DefaultDirectory = values[0];
                        UIOpenFolderDialog dlg = new UIOpenFolderDialog(DefaultDirectory);
                        if (values.Length > 1)
                        {
                            dlg.directoryAfterSelect = values[1];
                        }
                        result = dlg.ShowDialog(this) == DialogResult.OK ? 1 : 0;
                        this.ParentForm.Update();
                        // The chosen path is pushed whether or not the dialog was accepted. Only
                        // the return value records which happened.
                        CoreExecuter.Stack_PushString(dlg.FullPath);
                        break;
                    }
                case CoreExecuter.CommandID.OpenFileDialog:
                    {
                        // The argument has up to four |-separated fields: directory, file to apply
                        // after selection, filter name and filter pattern. C:\Games|a.ini|Ini
                        // files|*.ini sets Filter to Ini files|*.ini.
                        string[] values = CoreExecuter.Stack_PeekString().Split('|');
                        string contentDirectory = values[0];
                        UIOpenFileDialog dlg = new UIOpenFileDialog(contentDirectory, null);
                        if (values.Length > 1)
                        {
                            dlg.fileAfterSelect = values[1];
                        }
                        if (values.Length > 2)
                        {
                            dlg.Filter = values[2];
                        }
                        if (values.Length > 3)
                        {
                            dlg.Filter += "|" + values[3];
                        }
                        result = dlg.ShowDialog(this) == DialogResult.OK ? 1 : 0;
                        this.ParentForm.Update();
                        CoreExecuter.Stack_PushString(dlg.FullPath);
                        break;
                    }
                case CoreExecuter.CommandID.OpenSelector:
                    {
                        // The prompt text is read before the button list. The index of the chosen
                        // button is pushed as an int.
                        string reason = CoreExecuter.Stack_PeekString();
                        string buttonList = CoreExecuter.Stack_PeekString();
                        UISelector dlg = new UISelector();
                        dlg.SetReason(reason);
                        dlg.SetButtons(buttonList);
                        result = dlg.ShowDialog(this) == DialogResult.OK ? 1 : 0;
                        this.ParentForm.Update();
                        CoreExecuter.Stack_PushInt(dlg.returnIndex);
                        break;
                    }
                case CoreExecuter.CommandID.UpdateStatus:
                    {
                        // The value is read before the maximum. RefreshAsync lets the progress
                        // view redraw while the script keeps running.
                        int value = CoreExecuter.Stack_PeekInt();
                        int max = CoreExecuter.Stack_PeekInt();
                        viewDownload1.Value = value;
                        viewDownload1.Max = max;
                        viewDownload1.RefreshAsync();
                        break;
                    }
                case CoreExecuter.CommandID.GetWord:
                    {
                        string key = CoreExecuter.Stack_PeekString();
                        string value = UILocalization.FindLocalValue(key);
                        CoreExecuter.Stack_PushString(value);
                        break;
                    }
                case CoreExecuter.CommandID.ExtractFile:
                    {
                        // Opens the product zip at the storage file's local path. It reads a
                        // selection pattern and a destination path, creates the destination
                        // folder, and writes the matching entries to that path. A write error asks
                        // Abort/Retry/Ignore: Retry repeats the write, Ignore moves to the next
                        // entry, and Abort returns -1 and stops.
                        FileInfo readerPath = new FileInfo(this.storageFile.GetPath());
                        using (ZipFile zip = new ZipFile(readerPath.FullName))
                        {
                            string file_source = CoreExecuter.Stack_PeekString();
                            string file_dest = CoreExecuter.Stack_PeekString();
                            ICollection<ZipEntry> selectedEntries = zip.SelectEntries(file_source);
                            foreach (ZipEntry entry in selectedEntries)
                            {
                                FileInfo dir = new FileInfo(file_dest);
                                if (!dir.Directory.Exists)
                                    dir.Directory.Create();
                                while (true)
                                {
                                    try
                                    {
                                        using (StreamWriter writer = new StreamWriter(file_dest))
                                        {
                                            entry.Extract(writer.BaseStream);
                                            Console.WriteLine("File extracted '" + entry.FileName + "'");
                                        }
                                        break;
                                    }
                                    catch (Exception error)
                                    {
                                        DialogResult dr = MessageBox.Show(error.Message, "", MessageBoxButtons.AbortRetryIgnore);
                                        this.ParentForm.Update();
                                        if (dr == DialogResult.Abort)
                                            result = -1;
                                        else if (dr == DialogResult.Retry)
                                            continue;
                                        break;
                                    }
                                }
                                if (result == -1)
                                    break;
                            }
                        }
                        break;
                    }
                case CoreExecuter.CommandID.ExtractFiles:
                    {
                        FileInfo readerPath = new FileInfo(this.storageFile.GetPath());
                        using (ZipFile zip = new ZipFile(readerPath.FullName))
                        {
                            // Arguments are read in this order: overwrite mode, source folder in
                            // the archive, filter, destination folder, and a selector for how the
                            // filter is applied.
                            int mode = CoreExecuter.Stack_PeekInt();
                            string file_source = CoreExecuter.Stack_PeekString();
                            string file_filter = CoreExecuter.Stack_PeekString();
                            string file_dest = CoreExecuter.Stack_PeekString();
                            int file_filter_size = CoreExecuter.Stack_PeekInt();
                            // A non-empty source folder gets a trailing backslash, so the prefix
                            // removed from each entry name covers the separator too. Source Data
                            // becomes Data\ (5 characters), and entry Data/x.txt maps to
                            // dest\x.txt.
                            if(file_source.Length > 0)
                            {
                                if(file_source[file_source.Length-1] != '\\')
                                    file_source += "\\";
                            }
                            // A selector of 1 selects by the joined text source + filter. Any
                            // other value applies the filter within the source folder of the
                            // archive.
                            ICollection<ZipEntry> selectedEntries = file_filter_size == 1 ? zip.SelectEntries(file_source + file_filter) : zip.SelectEntries(file_filter, file_source);
                            DirectoryInfo destDirectory = new DirectoryInfo(file_dest);
                            if (!destDirectory.Exists)
                                destDirectory.Create();
                            foreach (ZipEntry entry in selectedEntries)
                            {
                                string path = file_dest + @"\" + entry.FileName.Remove(0, file_source.Length);
                                // Entries whose resolved path lands outside file_dest, such as
                                // names containing ..\, are skipped.
                                if (!IsInsideDirectory(file_dest, path))
                                {
                                    Console.WriteLine("Skip '" + entry.FileName + "'");
                                    continue;
                                }
                                if(entry.IsDirectory)
                                {
                                    DirectoryInfo dir = new DirectoryInfo(path);
                                    if (!dir.Exists)
                                        dir.Create();
                                    continue;
                                }
                                FileInfo destFile = new FileInfo(path);
                                // Mode 0 keeps existing files; any other mode overwrites them.
                                if (destFile.Exists && mode == 0)
                                {
                                    Console.WriteLine("Skip '" + destFile.Name + "'");
                                    continue;
                                }
                                if (!destFile.Directory.Exists)
                                    destFile.Directory.Create();
                                while (true)
                                {
                                    try
                                    {
                                        using (StreamWriter writer = new StreamWriter(path))
                                        {
                                            entry.Extract(writer.BaseStream);
                                            Console.WriteLine("File extracted '" + entry.FileName + "'");
                                        }
                                        break;
                                    }
                                    catch (Exception error)
                                    {
                                        DialogResult dr = MessageBox.Show(error.Message, "", MessageBoxButtons.AbortRetryIgnore);
                                        this.ParentForm.Update();
                                        if (dr == DialogResult.Abort)
                                            result = -1;
                                        else if (dr == DialogResult.Retry)
                                            continue;
                                        break;
                                    }
                                }
                                if (result == -1)
                                    break;
                            }
                        }
                        break;
                    }
                case CoreExecuter.CommandID.SearchVisualStudioDirectory:
                    {
                        // The last space-separated word is parsed as the year, so "version 2019"
                        // looks for 2019, and a non-numeric last word throws FormatException out
                        // of ExecCommand. The pushed string is the folder of the first matching
                        // executable. It is empty when nothing matches or the stored path cannot
                        // be parsed.
                        string version = CoreExecuter.Stack_PeekString();

                        string[] versions = version.Split(' ');
                        if (versions.Length == 0)
                        {
                            CoreExecuter.Stack_PushString("");
                            break;
                        }
                        int Version = Convert.ToInt32(versions.Last());
                        VisualStudioInfo[] infos = GetInstalledVisualStudiosInfo();
                        string path = "";
                        if (infos != null)
                        {
                            foreach (VisualStudioInfo info in infos)
                            {
                                if (info.Version == Version)
                                {
                                    try
                                    {
                                        FileInfo file = new FileInfo(info.FullName);
                                        path = file.Directory.FullName;
                                    }
                                    catch { }
                                    break;
                                }
                            }
                        }
                        CoreExecuter.Stack_PushString(path);
                        break;
                    }
                case CoreExecuter.CommandID.CheckAdmin:
                    {
                        // Pushes 1 when the program runs as administrator, else 0, as an unsigned
                        // int.
                        CoreExecuter.Stack_PushUInt((uint)(Program.Administrator ? 1 : 0));
                        break;
                    }
                case CoreExecuter.CommandID.GetProjectsList:
                    {
                        CoreExecuter.Stack_PushString(GetProjectsListNames());
                        break;
                    }
                case CoreExecuter.CommandID.ReadLinkPath:
                    {
                        // The index follows the same newest-first order as GetProjectsList, so 0
                        // is the most recently accessed link. An index past the end throws.
                        int index = CoreExecuter.Stack_PeekInt();
                        string name = GetLinkPath(index);
                        CoreExecuter.Stack_PushString(name);
                        break;
                    }
                case CoreExecuter.CommandID.ReadResource:
                    {
                        string source = CoreExecuter.Stack_PeekString();
                        var buffer = GetResourceBuffer(source);
                        // Returns 0 immediately, without pushing anything, when no entry could be
                        // read.
                        if (buffer == null)
                            return 0;
                        string target = Encoding.Default.GetString(buffer);
                        CoreExecuter.Stack_PushString(target);
                        result = 1;
                        break;
                    }
            }
            return result;
        }
        /// <summary>
        /// Compares full paths after GetFullPath resolves .. segments. With base C:\out, the path
        /// C:\out\..\x.txt resolves to C:\x.txt and fails. C:\out2\x.txt also fails because the
        /// root carries a trailing backslash. Case is ignored.
        /// </summary>
        private static bool IsInsideDirectory(string baseDirectory, string path)
        {
            string root = System.IO.Path.GetFullPath(baseDirectory + @"\");
            string full = System.IO.Path.GetFullPath(path);
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
        /// <summary>
        /// Returns the bytes of the first matching entry that opens without error. A read error
        /// asks Abort/Retry/Ignore: Abort returns null, Retry tries the same entry again, and
        /// Ignore tries the next one. No match also gives null.
        /// </summary>
        private byte[] GetResourceBuffer(string source)
        {
            FileInfo readerPath = new FileInfo(this.storageFile.GetPath());
            using (ZipFile zip = new ZipFile(readerPath.FullName))
            {
                ICollection<ZipEntry> selectedEntries = zip.SelectEntries(source);
                foreach (ZipEntry entry in selectedEntries)
                {
                    while (true)
                    {
                        try
                        {
                            using (Ionic.Crc.CrcCalculatorStream stream = entry.OpenReader())
                            {
                                long length = stream.Length;
                                byte[] target = new byte[length];
                                stream.Read(target, 0, (int)length);
                                return target;
                            }
                        }
                        catch (Exception error)
                        {
                            DialogResult dr = MessageBox.Show(error.Message, "", MessageBoxButtons.AbortRetryIgnore);
                            this.ParentForm.Update();
                            if (dr == DialogResult.Abort)
                            {
                                return null;
                            }
                            if (dr == DialogResult.Retry)
                            {
                                continue;
                            }
                            break;
                        }
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Inserts the file before the first element accessed earlier than it, keeping the list
        /// newest-first by LastAccessTimeUtc. Equal times go after the existing ones. For example,
        /// times 10 and 5 plus a new 7 give 10, 7, 5.
        /// </summary>
        private void InsertSorted(ref List<FileInfo> list, FileInfo file)
        {
            int InsertIndex = 0;
            for (; InsertIndex < list.Count; InsertIndex++)
            {
                if (file.LastAccessTimeUtc > list[InsertIndex].LastAccessTimeUtc)
                    break;
            }
            list.Insert(InsertIndex, file);
        }
        /// <summary>
        /// Looks in the user's Recent folder for names containing .sln., such as Game.sln.lnk. It
        /// keeps only links whose target passes IsPluginLink, ordered newest-first.
        /// </summary>
        private List<FileInfo> GetProjectsList()
        {
            DirectoryInfo info = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.Recent));
            FileInfo[] files = info.GetFiles("*.sln.*");
            List<FileInfo> result = new List<FileInfo>();
            foreach (FileInfo file in files)
            {
                if (IsPluginLink(file.FullName))
                    InsertSorted(ref result, file);
            }
            return result;
        }
        /// <summary>
        /// Joins at most the first 10 names with |, removing .lnk, so Game.sln.lnk gives Game.sln.
        /// The indexes used by ReadLinkPath count in the same order.
        /// </summary>
        private string GetProjectsListNames()
        {
            string names = "";
            List<FileInfo> files = GetProjectsList();
            int i = 0;
            foreach (FileInfo file in files)
            {
                if (names.Length > 0)
                    names += "|";
                string name = file.Name;
                name = name.Replace(".lnk", "");
                names += name;
                if (++i >= 10)
                    break;
            }
            return names;
        }
        /// <summary>
        /// Parses the .lnk binary layout directly: it reads the link flags, skips the item ID list
        /// when present, and then reads the base path from the link info block. Any error,
        /// including a file without the .lnk extension, returns an empty string.
        /// </summary>
        private string GetShortcutTarget(string file)
        {
            try
            {
                if (System.IO.Path.GetExtension(file).ToLower() != ".lnk")
                {
                    throw new Exception("Supplied file must be a .LNK file");
                }
                FileStream fileStream = File.Open(file, FileMode.Open, FileAccess.Read);
                using (System.IO.BinaryReader fileReader = new BinaryReader(fileStream))
                {
                    // Disposing the BinaryReader at the end of the using block also closes
                    // fileStream.
                    fileStream.Seek(0x14, SeekOrigin.Begin);     // Seek to flags
                    uint flags = fileReader.ReadUInt32();        // Read flags
                    if ((flags & 1) == 1)
                    {                      // Bit 1 set means we have to
                                           // skip the shell item ID list
                        fileStream.Seek(0x4c, SeekOrigin.Begin); // Seek to the end of the header
                        uint offset = fileReader.ReadUInt16();   // Read the length of the Shell
                                                                 // item ID list
                        fileStream.Seek(offset, SeekOrigin.Current); // Seek past it (to the file locator
                                                                     // info)
                    }

                    long fileInfoStartsAt = fileStream.Position; // Store the offset where the file info
                                                                 // structure begins
                    uint totalStructLength = fileReader.ReadUInt32(); // read the length of the whole struct
                    fileStream.Seek(0xc, SeekOrigin.Current); // seek to offset to base pathname
                    uint fileOffset = fileReader.ReadUInt32(); // read offset to base pathname
                    // the offset is from the beginning of the link info, so we add the start position to it
                    fileStream.Seek(fileInfoStartsAt + fileOffset, SeekOrigin.Begin); // Seek to beginning of
                                                                                     // base pathname (target)
                    long pathLength = (totalStructLength + fileInfoStartsAt) - fileStream.Position - 2; // read
                                                                                                // until end
                                                                                                // of
                                                                                                // pathname
                    char[] linkTarget = fileReader.ReadChars((int)pathLength); // Read the pathname

                    var link = new string(linkTarget);
                    var begin = link.IndexOf("\0\0");
                    if (begin > -1)
                    {
                        var second = link.IndexOf("\\\\", begin + 2) + 2;
                        second = link.IndexOf('\0', second) + 1;

                        var previousPath = link.Substring(0, begin);

                        var path = link.Substring(second);

                        return  previousPath + path + "n";
                    }
                    else
                    {
                        return link;
                    }
                }
            }
            catch
            {
                return ""; // Couldn't load the file
            }
        }
        /// <summary>
        /// True when a direct child folder is named ZENGIN, ignoring case. Deeper levels are not
        /// searched.
        /// </summary>
        private bool HasZenGinDirectory(DirectoryInfo dir)
        {
            DirectoryInfo[] dirs = dir.GetDirectories();
            foreach (DirectoryInfo d in dirs)
            {
                if (d.Name.ToUpper() == "ZENGIN")
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// A link counts when the folder of its target, or any immediate subfolder of it, contains
        /// a ZENGIN folder. An empty target makes the FileInfo constructor throw, and the catch
        /// turns that into false.
        /// </summary>
        private bool IsPluginLink(string file)
        {
            try
            {
                FileInfo info = new FileInfo(this.GetShortcutTarget(file));
                DirectoryInfo dir = info.Directory;
                if (HasZenGinDirectory(dir))
                    return true;
                DirectoryInfo[] dirs = dir.GetDirectories();
                foreach (DirectoryInfo d in dirs)
                {
                    if (HasZenGinDirectory(d))
                        return true;
                }
            }
            catch
            {
            }
            return false;
        }
        private string GetLinkPath(int index)
        {
            List<FileInfo> files = GetProjectsList();
            return GetShortcutTarget(files[index].FullName);
        }
        /// <summary>
        /// Compares each entry name, upper-cased, with streamName, so callers pass it in upper case
        /// (RUN.CS, LOCALE.CS). Returns the first match decoded as UTF-16 (Encoding.Unicode).
        /// Returns an empty string when nothing matches or on error, which is logged and shown.
        /// </summary>
        public string ReadZipFile(string zipFile, string streamName)
        {
            try
            {
                using (ZipFile zip = new ZipFile(zipFile))
                {
                    foreach (ZipEntry e in zip.Entries)
                    {
                        if (e.FileName.ToUpper() == streamName)
                        {
                            using (Ionic.Crc.CrcCalculatorStream s = e.OpenReader())
                            {

                                byte[] buffer = new byte[e.UncompressedSize];
                                s.Read(buffer, 0, (int)e.UncompressedSize);
                                return Encoding.Unicode.GetString(buffer);
                            }
                        }
                    }
                }
            }
            catch (Exception error)
            {
                Program.log.Write(error.Message);
                MessageBox.Show(error.Message);
            }
            return "";
        }
        public void AdjustExecFile(string zipFile)
        {
            // Pushes the run script, or an empty string if it is missing, onto CoreExecuter's
            // stack. ExecuteProduct calls this before BeginExec.
            string execCode = ReadZipFile(zipFile, "RUN.CS");
            CoreExecuter.Stack_PushString(execCode);
        }
        public void AdjustLocaleFile(string zipFile)
        {
            string localeFile = ReadZipFile(zipFile, "LOCALE.CS");
            UILocalization.ParseBuffer(localeFile);
        }
        /// <summary>
        /// Enters the busy state. It swaps the description for the progress view, whose visibility
        /// IsExecute reports, resets the progress to 0 of 1, and sets the title, text and colour. A
        /// FlowLayoutPanelEx parent has its external bar updated first.
        /// </summary>
        private void BeginExecute(string title,string description, Color color)
        {
            if (this.Parent is FlowLayoutPanelEx)
            {
                var parent = (FlowLayoutPanelEx)this.Parent;
                parent.ExternalBar.UpdateValue();
            }
            viewDownload1.TitleLabel.Text = title;
            viewDownload1.Description.Text = description;
            viewDownload1.StatusColor = color;
            viewDownload1.Max = 1;
            viewDownload1.Value = 0;
            Description.Visible = false;
            viewDownload1.Visible = true;
        }
        /// <summary>
        /// A null title or description keeps the current text. The bar turns red and resets to 0 of
        /// 1, while the view stays visible until DownloadProcessEnd hides it.
        /// </summary>
        private void ErrorExecute(string title, string description)
        {
            if (title != null)
                viewDownload1.TitleLabel.Text = title;
            if (description != null)
                viewDownload1.Description.Text = description;
            viewDownload1.StatusColor = Color.IndianRed;
            viewDownload1.Max = 1;
            viewDownload1.Value = 0;
        }
        /// <summary>
        /// Negative codes fill the bar red; -1 and -2 also set the error or interrupted text. A
        /// code of 0 sets the success text, and positive codes keep the current text. Refresh
        /// paints the final status before the one-second Sleep, which blocks this thread; then the
        /// tile leaves the busy state.
        /// </summary>
        private void EndExecute(int code)
        {
            if (code < 0)
            {
                viewDownload1.Value = 1;
                viewDownload1.Max = 1;
                viewDownload1.StatusColor = Color.IndianRed;
                if (code == -1)
                    viewDownload1.Description.Text = UILocalization.FindLocalValue("doneError");
                if (code == -2)
                    viewDownload1.Description.Text = UILocalization.FindLocalValue("doneInterrupt");
            }
            else if (code == 0)
            {
                viewDownload1.Description.Text = UILocalization.FindLocalValue("doneSuccess");
            }
            viewDownload1.Refresh();
            System.Threading.Thread.Sleep(1000);
            FadeOut(4);
            Description.Visible = true;
            viewDownload1.Visible = false;
        }
        private bool IsExecute()
        {
            return viewDownload1.Visible;
        }
        /// <summary>
        /// Outside admin mode the menu depends on Storage. Online offers download; Equal and
        /// Different offer run, update and clear; NF and Unknown use the offline menu. Admin mode
        /// always gets the admin menu.
        /// </summary>
        private void Frame_ClickRight()
        {
            if (!Program.Account.AdminMode)
            {
                if (Storage == StorageType.Online)
                {
                    contextOnline.Show(Cursor.Position);
                }
                else if (Storage == StorageType.Equal || Storage == StorageType.Different)
                {
                    contextEqual.Show(Cursor.Position);
                }
                else if (Storage == StorageType.NF || Storage == StorageType.Unknown)
                {
                    contextOffline.Show(Cursor.Position);
                }
                else if (Storage == StorageType.Offline)
                {
                    // An Offline tile without a local file shows no menu.
                    if (storageFile_ != null)
                    {
                        FileInfo checker = new FileInfo(storageFile_.GetPath());
                        if (checker.Exists)
                        {
                            contextOffline.Show(Cursor.Position);
                        }
                    }
                }
                return;
            }
            contextAdmin.Show(Cursor.Position);
        }

        /// <summary>
        /// Runs the product only when it is not busy and the local zip exists. The order is: show
        /// progress, push the script, load the locale, clear the log, run, save the log, then show
        /// the result.
        /// </summary>
        private void ExecuteProduct()
        {
            if (!IsExecute())
            {
                FileInfo readerPath = new FileInfo(this.storageFile.GetPath());
                if (!readerPath.Exists)
                {
                    MessageBox.Show(UILocalization.FindLocalValue("notAvailable"), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                BeginExecute(UILocalization.FindLocalValue("ExecBegin"), UILocalization.FindLocalValue("ExecBeginDesc"), Program.LightTheme ? Color.MediumSeaGreen : Color.LightGreen);
                AdjustExecFile(readerPath.FullName);
                AdjustLocaleFile(readerPath.FullName);
                ResetLog();
                // BeginExec receives ExecCommand as its command handler. Its return code reaches
                // EndExecute after the log is saved.
                int id = CoreExecuter.BeginExec(ExecCommand);
                SaveLog();
                EndExecute(id);
            }
            else
            {
                // Clicking while busy cancels the network transfer instead.
                netStream.CancelDownload(true);
            }
        }
        /// <summary>
        /// Starts a download when not busy; the bar is blue for a first download (Online) and coral
        /// for an update. Progress arrives through DownloadProcess.
        /// </summary>
        private void DownloadProduct()
        {
            if(!IsExecute())
            {
                BeginExecute(UILocalization.FindLocalValue("NetDownloading"), UILocalization.FindLocalValue("NetInitialization"), storageFile.StorageType == StorageType.Online ? Color.DodgerBlue : Color.Coral);
                string localPath = storageFile.GetPath();
                // The server path is the local path minus the account's local root. For example,
                // root C:\Data\ and local C:\Data\Mods\a.zip give Mods\a.zip. Paths outside the
                // root do not yield a valid relative path.
                string downloadPath = localPath.Substring(Program.Account.RootLocal.Length);
                netStream.DownloadAsync(downloadPath, DownloadProcess);
            }
            else
            {
                netStream.CancelDownload(true);
            }
        }
        /// <summary>
        /// Left click starts the fade, then downloads for Online and Different, runs for NF and
        /// Equal, runs for Offline only when the local file exists, and does nothing for Unknown.
        /// </summary>
        private void Frame_ClickLeft()
        {
            FadeIn(4);
            switch (storageFile.StorageType)
            {
                case StorageType.Unknown:
                    break;
                case StorageType.Online:
                case StorageType.Different:
                    DownloadProduct();
                    break;
                case StorageType.NF:
                case StorageType.Equal:
                    ExecuteProduct();
                    break;
                case StorageType.Offline:
                    if (storageFile_ != null)
                    {
                        FileInfo checker = new FileInfo(storageFile_.GetPath());
                        if (checker.Exists)
                        {
                            ExecuteProduct();
                            break;
                        }
                    }
                    break;
            }
        }
        private void Frame_Click(object sender, EventArgs e)
        {
            // The right button opens a context menu; any other button counts as a left click.
            MouseEventArgs mouseEventArgs = (MouseEventArgs)e;
            if (mouseEventArgs.Button == MouseButtons.Right)
                Frame_ClickRight();
            else
                Frame_ClickLeft();
        }
        private void Frame_DoubleClick(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Button colours for the current theme, set by SetBlackStyle and SetWhiteStyle.
        /// </summary>
        public Color buttonSelectedColor = Color.FromArgb(60, 60, 64);
        public Color buttonNormalColor = Color.FromArgb(40, 40, 43);
        private void timer1_Tick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Releases mouse capture on the caller, then passes a message for this control's handle
        /// straight to WndProc.
        /// </summary>
        void MoveForm(System.Windows.Forms.Control caller)
        {
            //Clears any previously captured mouse events
            caller.Capture = false;
            System.Windows.Forms.Message m =
                System.Windows.Forms.Message.Create(this.Handle, 0xA1, new System.IntPtr(2), System.IntPtr.Zero);
            this.WndProc(ref m);
        }

        private void topBar_MouseDown(object sender, MouseEventArgs e)
        {

        }

        private void executeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ExecuteProduct();
        }

        private void redownloadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The tile is marked Different before the download. The status, and the coral bar
            // colour chosen from storageFile.StorageType, then show an update.
            Storage = StorageType.Different;
            DownloadProduct();
        }

        private void clearLocalFilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Deletes only after a Yes answer. An Equal tile becomes NF after deletion; any other
            // state becomes Offline.
            DialogResult dr = MessageBox.Show(UILocalization.FindLocalValue("clearLocalFiles") + "?","", MessageBoxButtons.YesNo);
            if (dr != DialogResult.Yes) return;
            FileInfo file = new FileInfo(this.storageFile.GetPath());
            if (file.Exists)
            {
                file.Delete();
                Storage = Storage == StorageType.Equal ? StorageType.NF : StorageType.Offline;
            }
        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            DownloadProduct();
        }

        /// <summary>
        /// Uploads the local file to the same relative path on the server. It does nothing while
        /// busy.
        /// </summary>
        private void uploadToServerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (IsExecute())
            {
                return;
            }
            string localPath = storageFile.GetPath();
            string uploadPath = localPath.Substring(Program.Account.GetRootLocal().Length);
            BeginExecute(UILocalization.FindLocalValue("NetDownloading"), UILocalization.FindLocalValue("NetInitialization"), Color.Violet);
            // The file is stamped with the current time in the general short format ("g"), stored
            // on the file and shown on the tile. The size and CRC are then refreshed from disk, so
            // the listing written after the upload carries current values.
            String originalDate = DateTime.Now.ToString("g");
            storageFile.Date = originalDate;
            Date = originalDate;
            FileInfo info = new FileInfo(localPath);
            if (info.Exists)
            {
                storageFile.SetSize((int)info.Length);
                storageFile.SetHash(CoreExecuter.Crc32(info.FullName));
            }
            NetStream.DownloadDescriptor descriptor = new NetStream.DownloadDescriptor();
            descriptor.FileIn = uploadPath;
            descriptor.FileOut = uploadPath;
            // Upload progress goes to UploadProcess, which rewrites the root listing once the
            // transfer completes.
            descriptor.Callback = UploadProcess;
            netStream.Upload(descriptor);
        }

        private void logInToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UIAccountDialog dialog = new UIAccountDialog();
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                // Stores the entered credentials on the shared account and marks it as a user
                // login. A cancelled dialog changes nothing.
                Program.Account.Login = dialog.Log.Text;
                Program.Account.Password = dialog.Pas.Text;
                Program.Account.User = true;
            }
        }

        private void editTagsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // After the tag editor closes, the name and description are reloaded from the file in
            // the current UI language.
            UITagEditor dialog = new UITagEditor(storageFile);
            dialog.ShowDialog(this);
            this.TextName = storageFile.GetName(UILocalization.CurrentLanguage);
            this.TextDescription = storageFile.GetDescription(UILocalization.CurrentLanguage);
        }

        /// <summary>
        /// Moves the tile one place earlier in its parent's control order, and the file one place
        /// earlier in its directory's Files list. Each move is skipped separately when already at
        /// the top; a file at index 3 ends at index 2.
        /// </summary>
        private void moveUpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Control parent = this.Parent;
            int PositionBefore = parent.Controls.IndexOf(this);
            if (PositionBefore > 0)
            {
                parent.Controls.SetChildIndex(this, --PositionBefore);
                parent.Refresh();
            }
            StorageDirectory directory = (StorageDirectory)storageFile.ParentStream;
            PositionBefore = directory.Files.IndexOf(storageFile);
            if (PositionBefore > 0)
            {
                directory.Files.RemoveAt(PositionBefore);
                directory.Files.Insert(--PositionBefore, storageFile);
            }
        }

        /// <summary>
        /// Mirror of the move-up handler: each list moves the item one place later unless it is
        /// already last.
        /// </summary>
        private void moveDownToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Control parent = this.Parent;
            int PositionBefore = parent.Controls.IndexOf(this);
            if (PositionBefore < parent.Controls.Count - 1)
            {
                parent.Controls.SetChildIndex(this, ++PositionBefore);
                parent.Refresh();
            }
            StorageDirectory directory = (StorageDirectory)storageFile.ParentStream;
            PositionBefore = directory.Files.IndexOf(storageFile);
            if (PositionBefore < directory.Files.Count - 1)
            {
                directory.Files.RemoveAt(PositionBefore);
                directory.Files.Insert(++PositionBefore, storageFile);
            }
        }
        /// <summary>
        /// Builds the root listing as three hexadecimal checksum lines followed by the root tags
        /// from CalculateRootTags. It uploads the listing as Root/Root.cs, reports the outcome, and
        /// writes the same text to Root.cs in the current directory either way. This variant uses
        /// the account's crc values, while UpdateContentOrder uses the public ones.
        /// </summary>
        private void UpdateContentOrder_Local()
        {
            string checksums = string.Format("{0}\n{1}\n{2}\n", Program.Account.crcBSP.ToString("X"), Program.Account.crcUI.ToString("X"), Program.Account.crcUpdater.ToString("X"));
            string rootText = checksums + storageFile.GetBaseStream().CalculateRootTags(true);
            if (!netStream.UploadFileText("Root/Root.cs", rootText))
            {
                MessageBox.Show("Updating file list error.");
            }
            else MessageBox.Show("Done!");
            StreamWriter writer = new StreamWriter("Root.cs");
            writer.Write(rootText);
            writer.Close();
        }
        private void UpdateContentOrder()
        {
            string checksums = string.Format("{0}\n{1}\n{2}\n", Program.Account.publicCrcBSP.ToString("X"),Program.Account.publicCrcUI.ToString("X"), Program.Account.publicCrcUpdater.ToString("X"));
            string rootText = checksums + storageFile.GetBaseStream().CalculateRootTags(true);
            if (!netStream.UploadFileText("Root/Root.cs", rootText))
            {
                MessageBox.Show("Updating file list error.");
            }
            else MessageBox.Show("Done!");
            StreamWriter writer = new StreamWriter("Root.cs");
            writer.Write(rootText);
            writer.Close();
        }

        private void updateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UpdateContentOrder();
        }

        private void deleteFromServerToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            string localPath = storageFile.GetPath();
            string deletePath = localPath.Substring(Program.Account.RootLocal.Length);

            // Only a successful server delete marks the tile NF and republishes the root listing;
            // a failure just shows an error.
            if(netStream.DeleteFile(deletePath))
            {
                Storage = StorageType.NF;
                UpdateContentOrder();
            }
            else
            {
                MessageBox.Show("Error!");
            }
        }

        /// <summary>
        /// Applies the light style if needed and sets the localized menu texts. Files published
        /// less than 5 days ago get the New label, which takes 35 pixels from DateText. Then timer2
        /// and UpdateLine start. storageFile must be set before the control loads.
        /// </summary>
        private void ViewProduct_Load(object sender, EventArgs e)
        {
            CheckStyle();
            Invoke(new MethodInvoker(() =>
            {
                moveUp.Text = UILocalization.FindLocalValue("moveUp");
                moveDown.Text = UILocalization.FindLocalValue("moveDown");
                administration.Text = UILocalization.FindLocalValue("administration");
                signIn.Text = UILocalization.FindLocalValue("signIn");
                editTags.Text = UILocalization.FindLocalValue("editTags");
                deleteFromServer.Text = UILocalization.FindLocalValue("deleteFromServer");
                uploadToServer.Text = UILocalization.FindLocalValue("uploadToServer");
                executeButton.Text = UILocalization.FindLocalValue("execute");
                executeButton2.Text = UILocalization.FindLocalValue("execute");
                executeButton3.Text = UILocalization.FindLocalValue("execute");
                redownloadButton.Text = UILocalization.FindLocalValue("update");
                redownloadButton2.Text = UILocalization.FindLocalValue("update");
                clearLocalFiles.Text = UILocalization.FindLocalValue("clearLocalFiles");
                clearLocalFiles3.Text = UILocalization.FindLocalValue("clearLocalFiles");
                updateContent.Text = UILocalization.FindLocalValue("updateContent");
                downloadFile.Text = UILocalization.FindLocalValue("download");
                removeItem.Text = UILocalization.FindLocalValue("deleteItem");
                viewLocalFiles1.Text = UILocalization.FindLocalValue("FileShowLocalFiles");
                viewLocalFiles2.Text = UILocalization.FindLocalValue("FileShowLocalFiles");
                viewLocalFiles3.Text = UILocalization.FindLocalValue("FileShowLocalFiles");
                OfflineInstaller1.Text = UILocalization.FindLocalValue("CreateOfflineInstaller");
                OfflineInstaller2.Text = UILocalization.FindLocalValue("CreateOfflineInstaller");
                OfflineInstaller3.Text = UILocalization.FindLocalValue("CreateOfflineInstaller");
            }));
            if (storageFile.DaysPublished() < 5)
            {
                labelNewFiles.Visible = true;
                DateText.Width -= 35;
            }
            else
            {
                labelNewFiles.Visible = false;
            }
            timer2.Enabled = true;
            UpdateLine.Enabled = true;
        }

        private void removeItemToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The file leaves its directory's Files list before the tile leaves its parent, so
            // later listings no longer include it.
            StorageDirectory directory = (StorageDirectory)storageFile_.ParentStream;
            directory.Files.Remove(storageFile_);
            this.Parent.Refresh();
            this.Parent.Controls.Remove(this);
        }

        private void viewLocalFilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FileInfo file = new FileInfo(storageFile.GetPath());
            // The /select switch opens the containing folder with the file highlighted.
            Process.Start("Explorer.exe", " /select, \"" + file.FullName + "\"");
        }

        /// <summary>
        /// Builds a standalone installer. It zips ucore32.dll, locale.cs and the product file into
        /// a temporary .bin next to the product. The output is the installer stub resource, then
        /// that zip, then the zip's length. Existing output and temporary files are deleted first,
        /// and a failure there aborts with a message.
        /// </summary>
        private void createOfflineInstallerToolStripMenuItem_Click(object sender, EventArgs e)
        {   
            FileInfo file = new FileInfo(storageFile.GetPath());
            FileInfo install = new FileInfo(file.DirectoryName + "\\" + file.Name + ".bin");
            int len = file.Name.Length - file.Extension.Length;
            string name = file.Name.Remove(len, file.Extension.Length);
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "exe files (*.exe)|*.exe";
            dialog.InitialDirectory = file.DirectoryName;
            dialog.FileName = name+".exe";
            // A file dialog can change the process's current directory. The directory is restored
            // after the dialog because the zip below adds ucore32.dll and locale.cs by relative
            // path.
            string resetDir = Directory.GetCurrentDirectory();
            if (dialog.ShowDialog() != DialogResult.OK) return;
            Directory.SetCurrentDirectory(resetDir);
            name = dialog.FileName;
            FileInfo result = new FileInfo(name);
            try
            {
                if (install.Exists) install.Delete();
                if (result.Exists) result.Delete();
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message);
                return;
            }
            using (ZipFile zip = new ZipFile(install.FullName))
            {
                zip.AddFile("ucore32.dll", "");
                zip.AddFile("locale.cs", "");
                zip.AddFile(file.FullName, "");
                zip.Save();
            }
            // The zip is copied in blocks of 8192 bytes, and BinaryWriter then appends its length
            // as a 4-byte little-endian int. A 20000-byte zip is copied as 8192, 8192 and 3616
            // bytes, followed by 20000.
            BinaryWriter writer = new BinaryWriter(new StreamWriter(result.FullName).BaseStream);
            BinaryReader reader = new BinaryReader(new StreamReader(install.FullName).BaseStream);
            var buffer = Lanrenex.Properties.Resources.UnionOfflineInstaller;
            writer.Write(buffer,0,buffer.Length);
            try
            {
                int blockSize = 8192;
                int ReadSize = (int)reader.BaseStream.Length;
                for (int i = 0; i < ReadSize; i += blockSize)
                {
                    int blockLength = Math.Min(ReadSize - i, blockSize);
                    byte [] block = reader.ReadBytes(blockLength);
                    writer.Write(block, 0, blockLength);
                }
                writer.Write(ReadSize);
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message);
            }
            reader.Close();
            writer.Close();
            // The temporary .bin is removed, and Explorer opens with the finished installer
            // selected.
            install.Delete();
            Process.Start("Explorer.exe", " /select, \"" + result.FullName + "\"");
        }

        public void CheckStyle()
        {
            // Only the light theme changes anything here; otherwise the designer's dark colours
            // stay.
            if (Program.LightTheme)
            {
                SetWhiteStyle();
            }
        }
        public void SetBlackStyle()
        {
            this.BackColor = Color.FromArgb(40, 40, 43);
            DefaultColor = Color.FromArgb(40, 40, 43);
            buttonSelectedColor = Color.FromArgb(60, 60, 64);
            buttonNormalColor = Color.FromArgb(40, 40, 43);
            ProductName.ForeColor = Color.WhiteSmoke;
            Description.ForeColor = Color.WhiteSmoke;
        }
        public void SetWhiteStyle()
        {
            this.BackColor = Color.WhiteSmoke;
            DefaultColor = Color.WhiteSmoke;
            buttonSelectedColor = Color.Gainsboro;
            buttonNormalColor = Color.WhiteSmoke;
            ButtonBorderColor = Color.FromArgb(180, 180, 180);
            DateText.ForeColor = Color.Silver;
            ProductName.ForeColor = Color.Gray;
            Description.ForeColor = Color.DimGray;
        }
        private void timer2_Tick(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// DateText shrinks by 35 pixels only when the label becomes visible, and DisableLabelNew
        /// returns the width only when the label was visible. Repeated calls on every tick
        /// therefore leave the width unchanged.
        /// </summary>
        private void EnableLabelNew()
        {
            if(!labelNewFiles.Visible)
            {
                labelNewFiles.Visible = true;
                DateText.Width -= 35;
            }
        }
        private void DisableLabelNew()
        {
            if(labelNewFiles.Visible)
            {
                labelNewFiles.Visible = false;
                DateText.Width += 35;
            }
        }
        /// <summary>
        /// Recomputes the status flags on each tick. Different takes priority over new, and new
        /// over neither. Each state sets the side-bar width and the tick rate: 50 ms while
        /// animating and 500 ms when idle. For example, 2.5 makes the unhovered inset 7.0, while
        /// 1.0 hides the side bars. hasUpdate and hasNew drive Building and ExtendTimer_Tick in the
        /// base class.
        /// </summary>
        private void UpdateLine_Tick(object sender, EventArgs e)
        {
            if (Storage == StorageType.Different)
            {
                DisableLabelNew();
                UpdateLine.Interval = 50;
                hasUpdate = true;
                hasNew = false;
                UpdateBorderAngle(2.5f);
            }
            else if(storageFile.DaysPublished() < 5)
            {
                EnableLabelNew();
                UpdateLine.Interval = 50;
                hasUpdate = false;
                hasNew = true;
                UpdateBorderAngle(2.5f);
            }
            else
            {
                DisableLabelNew();
                UpdateLine.Interval = 500;
                hasUpdate = hasNew = false;
                UpdateBorderAngle(1.0f);
            }
        }

        /// <summary>
        /// Owns the timers and context menus created in InitializeComponent, and is disposed
        /// together with the control.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the tile's children and its four context menus, from which Frame_ClickRight
        /// chooses. Menu items that appear in several menus share one handler per action. Click,
        /// MouseEnter and MouseLeave on every child are routed to the tile's own handlers, so the
        /// whole surface acts as one button. UpdateLine starts at 50 ms and timer2 at 500 ms;
        /// ViewProduct_Load enables both.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.Indicator = new System.Windows.Forms.PictureBox();
            this.ProductName = new System.Windows.Forms.Label();
            this.Description = new System.Windows.Forms.Label();
            this.viewDownload1 = new ViewDownload();
            this.statusName = new System.Windows.Forms.Label();
            this.contextAdmin = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.executeButton = new System.Windows.Forms.ToolStripMenuItem();
            this.redownloadButton = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.moveUp = new System.Windows.Forms.ToolStripMenuItem();
            this.moveDown = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.administration = new System.Windows.Forms.ToolStripMenuItem();
            this.signIn = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.uploadToServer = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteFromServer = new System.Windows.Forms.ToolStripMenuItem();
            this.removeItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editTags = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.updateContent = new System.Windows.Forms.ToolStripMenuItem();
            this.viewLocalFiles1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.OfflineInstaller1 = new System.Windows.Forms.ToolStripMenuItem();
            this.contextEqual = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.executeButton2 = new System.Windows.Forms.ToolStripMenuItem();
            this.redownloadButton2 = new System.Windows.Forms.ToolStripMenuItem();
            this.clearLocalFiles = new System.Windows.Forms.ToolStripMenuItem();
            this.viewLocalFiles2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.OfflineInstaller2 = new System.Windows.Forms.ToolStripMenuItem();
            this.contextOnline = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.downloadFile = new System.Windows.Forms.ToolStripMenuItem();
            this.contextOffline = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.executeButton3 = new System.Windows.Forms.ToolStripMenuItem();
            this.clearLocalFiles3 = new System.Windows.Forms.ToolStripMenuItem();
            this.viewLocalFiles3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.OfflineInstaller3 = new System.Windows.Forms.ToolStripMenuItem();
            this.DateText = new System.Windows.Forms.Label();
            this.labelNewFiles = new System.Windows.Forms.Label();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.UpdateLine = new System.Windows.Forms.Timer(this.components);
            this.clearLocalFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.Indicator)).BeginInit();
            this.contextAdmin.SuspendLayout();
            this.contextEqual.SuspendLayout();
            this.contextOnline.SuspendLayout();
            this.contextOffline.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Interval = 10;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // Indicator
            // 
            this.Indicator.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Indicator.Image = global::Lanrenex.Properties.Resources.Ok;
            this.Indicator.Location = new System.Drawing.Point(9, 10);
            this.Indicator.Name = "Indicator";
            this.Indicator.Size = new System.Drawing.Size(20, 18);
            this.Indicator.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.Indicator.TabIndex = 11;
            this.Indicator.TabStop = false;
            this.Indicator.Click += new System.EventHandler(this.Frame_Click);
            this.Indicator.DoubleClick += new System.EventHandler(this.Frame_DoubleClick);
            this.Indicator.MouseEnter += new System.EventHandler(this.ViewProduct_MouseEnter);
            this.Indicator.MouseLeave += new System.EventHandler(this.ViewProduct_MouseLeave);
            // 
            // ProductName
            // 
            this.ProductName.AutoSize = true;
            this.ProductName.Font = new System.Drawing.Font("Century Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ProductName.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.ProductName.Location = new System.Drawing.Point(30, 9);
            this.ProductName.Name = "ProductName";
            this.ProductName.Size = new System.Drawing.Size(53, 18);
            this.ProductName.TabIndex = 7;
            this.ProductName.Text = "Name";
            this.ProductName.Click += new System.EventHandler(this.Frame_Click);
            this.ProductName.DoubleClick += new System.EventHandler(this.Frame_DoubleClick);
            this.ProductName.MouseEnter += new System.EventHandler(this.ViewProduct_MouseEnter);
            this.ProductName.MouseLeave += new System.EventHandler(this.ViewProduct_MouseLeave);
            // 
            // Description
            // 
            this.Description.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Description.AutoSize = true;
            this.Description.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Description.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.Description.Location = new System.Drawing.Point(7, 48);
            this.Description.MaximumSize = new System.Drawing.Size(446, 1000);
            this.Description.Name = "Description";
            this.Description.Size = new System.Drawing.Size(73, 16);
            this.Description.TabIndex = 8;
            this.Description.Text = "Description";
            this.Description.SizeChanged += new System.EventHandler(this.Description_SizeChanged);
            this.Description.Click += new System.EventHandler(this.Frame_Click);
            this.Description.DoubleClick += new System.EventHandler(this.Frame_DoubleClick);
            this.Description.MouseEnter += new System.EventHandler(this.ViewProduct_MouseEnter);
            this.Description.MouseLeave += new System.EventHandler(this.ViewProduct_MouseLeave);
            // 
            // viewDownload1
            // 
            this.viewDownload1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.viewDownload1.ForeColor = System.Drawing.Color.DarkGray;
            this.viewDownload1.Location = new System.Drawing.Point(168, 31);
            this.viewDownload1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.viewDownload1.Max = 1000;
            this.viewDownload1.Min = 0;
            this.viewDownload1.Name = "viewDownload1";
            this.viewDownload1.Size = new System.Drawing.Size(186, 55);
            this.viewDownload1.StatusColor = System.Drawing.Color.DodgerBlue;
            this.viewDownload1.TabIndex = 39;
            this.viewDownload1.Title = "Скачивание . . .";
            this.viewDownload1.Value = 0;
            this.viewDownload1.Visible = false;
            this.viewDownload1.Click += new System.EventHandler(this.Frame_Click);
            this.viewDownload1.DoubleClick += new System.EventHandler(this.Frame_DoubleClick);
            this.viewDownload1.MouseEnter += new System.EventHandler(this.ViewProduct_MouseEnter);
            this.viewDownload1.MouseLeave += new System.EventHandler(this.ViewProduct_MouseLeave);
            // 
            // statusName
            // 
            this.statusName.AutoSize = true;
            this.statusName.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
            this.statusName.ForeColor = System.Drawing.Color.Gray;
            this.statusName.Location = new System.Drawing.Point(30, 24);
            this.statusName.Name = "statusName";
            this.statusName.Size = new System.Drawing.Size(138, 16);
            this.statusName.TabIndex = 12;
            this.statusName.Text = "Сохранено локально";
            this.statusName.Click += new System.EventHandler(this.Frame_Click);
            this.statusName.DoubleClick += new System.EventHandler(this.Frame_DoubleClick);
            this.statusName.MouseEnter += new System.EventHandler(this.ViewProduct_MouseEnter);
            this.statusName.MouseLeave += new System.EventHandler(this.ViewProduct_MouseLeave);
            // 
            // contextAdmin
            // 
            this.contextAdmin.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.executeButton,
            this.redownloadButton,
            this.clearLocalFilesToolStripMenuItem,
            this.toolStripSeparator3,
            this.moveUp,
            this.moveDown,
            this.toolStripSeparator1,
            this.administration,
            this.viewLocalFiles1,
            this.toolStripSeparator2,
            this.OfflineInstaller1});
            this.contextAdmin.Name = "contextMenuStrip1";
            this.contextAdmin.Size = new System.Drawing.Size(190, 220);
            // 
            // executeButton
            // 
            this.executeButton.Name = "executeButton";
            this.executeButton.Size = new System.Drawing.Size(189, 22);
            this.executeButton.Text = "Execute";
            this.executeButton.Click += new System.EventHandler(this.executeToolStripMenuItem_Click);
            // 
            // redownloadButton
            // 
            this.redownloadButton.Name = "redownloadButton";
            this.redownloadButton.Size = new System.Drawing.Size(189, 22);
            this.redownloadButton.Text = "Update";
            this.redownloadButton.Click += new System.EventHandler(this.redownloadToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(186, 6);
            // 
            // moveUp
            // 
            this.moveUp.Name = "moveUp";
            this.moveUp.Size = new System.Drawing.Size(189, 22);
            this.moveUp.Text = "Move up";
            this.moveUp.Click += new System.EventHandler(this.moveUpToolStripMenuItem_Click);
            // 
            // moveDown
            // 
            this.moveDown.Name = "moveDown";
            this.moveDown.Size = new System.Drawing.Size(189, 22);
            this.moveDown.Text = "Move down";
            this.moveDown.Click += new System.EventHandler(this.moveDownToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(186, 6);
            // 
            // administration
            // 
            this.administration.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.signIn,
            this.toolStripSeparator6,
            this.uploadToServer,
            this.deleteFromServer,
            this.removeItem,
            this.editTags,
            this.toolStripSeparator4,
            this.updateContent});
            this.administration.Name = "administration";
            this.administration.Size = new System.Drawing.Size(189, 22);
            this.administration.Text = "Administration";
            // 
            // signIn
            // 
            this.signIn.Name = "signIn";
            this.signIn.Size = new System.Drawing.Size(187, 22);
            this.signIn.Text = "Sign in";
            this.signIn.Click += new System.EventHandler(this.logInToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(184, 6);
            // 
            // uploadToServer
            // 
            this.uploadToServer.Name = "uploadToServer";
            this.uploadToServer.Size = new System.Drawing.Size(187, 22);
            this.uploadToServer.Text = "Upload to server";
            this.uploadToServer.Click += new System.EventHandler(this.uploadToServerToolStripMenuItem_Click);
            // 
            // deleteFromServer
            // 
            this.deleteFromServer.Name = "deleteFromServer";
            this.deleteFromServer.Size = new System.Drawing.Size(187, 22);
            this.deleteFromServer.Text = "Delete from server";
            this.deleteFromServer.Click += new System.EventHandler(this.deleteFromServerToolStripMenuItem1_Click);
            // 
            // removeItem
            // 
            this.removeItem.Name = "removeItem";
            this.removeItem.Size = new System.Drawing.Size(187, 22);
            this.removeItem.Text = "Remove item";
            this.removeItem.Click += new System.EventHandler(this.removeItemToolStripMenuItem_Click);
            // 
            // editTags
            // 
            this.editTags.Name = "editTags";
            this.editTags.Size = new System.Drawing.Size(187, 22);
            this.editTags.Text = "Edit tags";
            this.editTags.Click += new System.EventHandler(this.editTagsToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(184, 6);
            // 
            // updateContent
            // 
            this.updateContent.Name = "updateContent";
            this.updateContent.Size = new System.Drawing.Size(187, 22);
            this.updateContent.Text = "Update content order";
            this.updateContent.Click += new System.EventHandler(this.updateToolStripMenuItem_Click);
            // 
            // viewLocalFiles1
            // 
            this.viewLocalFiles1.Name = "viewLocalFiles1";
            this.viewLocalFiles1.Size = new System.Drawing.Size(189, 22);
            this.viewLocalFiles1.Text = "View local files";
            this.viewLocalFiles1.Click += new System.EventHandler(this.viewLocalFilesToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(186, 6);
            // 
            // OfflineInstaller1
            // 
            this.OfflineInstaller1.Name = "OfflineInstaller1";
            this.OfflineInstaller1.Size = new System.Drawing.Size(189, 22);
            this.OfflineInstaller1.Text = "Create offline installer";
            this.OfflineInstaller1.Click += new System.EventHandler(this.createOfflineInstallerToolStripMenuItem_Click);
            // 
            // contextEqual
            // 
            this.contextEqual.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.executeButton2,
            this.redownloadButton2,
            this.clearLocalFiles,
            this.viewLocalFiles2,
            this.toolStripSeparator5,
            this.OfflineInstaller2});
            this.contextEqual.Name = "contextMenuStrip1";
            this.contextEqual.Size = new System.Drawing.Size(190, 120);
            // 
            // executeButton2
            // 
            this.executeButton2.Name = "executeButton2";
            this.executeButton2.Size = new System.Drawing.Size(189, 22);
            this.executeButton2.Text = "Execute";
            this.executeButton2.Click += new System.EventHandler(this.executeToolStripMenuItem_Click);
            // 
            // redownloadButton2
            // 
            this.redownloadButton2.Name = "redownloadButton2";
            this.redownloadButton2.Size = new System.Drawing.Size(189, 22);
            this.redownloadButton2.Text = "Update";
            this.redownloadButton2.Click += new System.EventHandler(this.redownloadToolStripMenuItem_Click);
            // 
            // clearLocalFiles
            // 
            this.clearLocalFiles.Name = "clearLocalFiles";
            this.clearLocalFiles.Size = new System.Drawing.Size(189, 22);
            this.clearLocalFiles.Text = "Clear local files";
            this.clearLocalFiles.Click += new System.EventHandler(this.clearLocalFilesToolStripMenuItem_Click);
            // 
            // viewLocalFiles2
            // 
            this.viewLocalFiles2.Name = "viewLocalFiles2";
            this.viewLocalFiles2.Size = new System.Drawing.Size(189, 22);
            this.viewLocalFiles2.Text = "View local files";
            this.viewLocalFiles2.Click += new System.EventHandler(this.viewLocalFilesToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(186, 6);
            // 
            // OfflineInstaller2
            // 
            this.OfflineInstaller2.Name = "OfflineInstaller2";
            this.OfflineInstaller2.Size = new System.Drawing.Size(189, 22);
            this.OfflineInstaller2.Text = "Create offline installer";
            this.OfflineInstaller2.Click += new System.EventHandler(this.createOfflineInstallerToolStripMenuItem_Click);
            // 
            // contextOnline
            // 
            this.contextOnline.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.downloadFile});
            this.contextOnline.Name = "contextMenuStrip1";
            this.contextOnline.Size = new System.Drawing.Size(129, 26);
            // 
            // downloadFile
            // 
            this.downloadFile.Name = "downloadFile";
            this.downloadFile.Size = new System.Drawing.Size(128, 22);
            this.downloadFile.Text = "Download";
            this.downloadFile.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // contextOffline
            // 
            this.contextOffline.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.executeButton3,
            this.clearLocalFiles3,
            this.viewLocalFiles3,
            this.toolStripSeparator7,
            this.OfflineInstaller3});
            this.contextOffline.Name = "contextMenuStrip1";
            this.contextOffline.Size = new System.Drawing.Size(190, 98);
            // 
            // executeButton3
            // 
            this.executeButton3.Name = "executeButton3";
            this.executeButton3.Size = new System.Drawing.Size(189, 22);
            this.executeButton3.Text = "Execute";
            this.executeButton3.Click += new System.EventHandler(this.executeToolStripMenuItem_Click);
            // 
            // clearLocalFiles3
            // 
            this.clearLocalFiles3.Name = "clearLocalFiles3";
            this.clearLocalFiles3.Size = new System.Drawing.Size(189, 22);
            this.clearLocalFiles3.Text = "Clear local files";
            this.clearLocalFiles3.Click += new System.EventHandler(this.clearLocalFilesToolStripMenuItem_Click);
            // 
            // viewLocalFiles3
            // 
            this.viewLocalFiles3.Name = "viewLocalFiles3";
            this.viewLocalFiles3.Size = new System.Drawing.Size(189, 22);
            this.viewLocalFiles3.Text = "View local files";
            this.viewLocalFiles3.Click += new System.EventHandler(this.viewLocalFilesToolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(186, 6);
            // 
            // OfflineInstaller3
            // 
            this.OfflineInstaller3.Name = "OfflineInstaller3";
            this.OfflineInstaller3.Size = new System.Drawing.Size(189, 22);
            this.OfflineInstaller3.Text = "Create offline installer";
            this.OfflineInstaller3.Click += new System.EventHandler(this.createOfflineInstallerToolStripMenuItem_Click);
            // 
            // DateText
            // 
            this.DateText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.DateText.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.DateText.ForeColor = System.Drawing.Color.FromArgb(80, 80, 88);
            this.DateText.Location = new System.Drawing.Point(200, 10);
            this.DateText.Name = "DateText";
            this.DateText.Size = new System.Drawing.Size(317, 17);
            this.DateText.TabIndex = 40;
            this.DateText.Text = "05.05.2020";
            this.DateText.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.DateText.Click += new System.EventHandler(this.Frame_Click);
            this.DateText.DoubleClick += new System.EventHandler(this.Frame_DoubleClick);
            this.DateText.MouseEnter += new System.EventHandler(this.ViewProduct_MouseEnter);
            this.DateText.MouseLeave += new System.EventHandler(this.ViewProduct_MouseLeave);
            // 
            // labelNewFiles
            // 
            this.labelNewFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelNewFiles.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelNewFiles.ForeColor = System.Drawing.Color.Red;
            this.labelNewFiles.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelNewFiles.Location = new System.Drawing.Point(476, 9);
            this.labelNewFiles.Name = "labelNewFiles";
            this.labelNewFiles.Size = new System.Drawing.Size(41, 19);
            this.labelNewFiles.TabIndex = 41;
            this.labelNewFiles.Text = "New!";
            this.labelNewFiles.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelNewFiles.Click += new System.EventHandler(this.Frame_Click);
            this.labelNewFiles.MouseEnter += new System.EventHandler(this.ViewProduct_MouseEnter);
            this.labelNewFiles.MouseLeave += new System.EventHandler(this.ViewProduct_MouseLeave);
            // 
            // timer2
            // 
            this.timer2.Interval = 500;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // UpdateLine
            // 
            this.UpdateLine.Interval = 50;
            this.UpdateLine.Tick += new System.EventHandler(this.UpdateLine_Tick);
            // 
            // clearLocalFilesToolStripMenuItem
            // 
            this.clearLocalFilesToolStripMenuItem.Name = "clearLocalFilesToolStripMenuItem";
            this.clearLocalFilesToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.clearLocalFilesToolStripMenuItem.Text = "Clear local files";
            this.clearLocalFilesToolStripMenuItem.Click += new System.EventHandler(this.clearLocalFilesToolStripMenuItem_Click);
            // 
            // ViewProduct
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(45, 45, 48);
            this.BackColor2 = System.Drawing.Color.FromArgb(45, 45, 48);
            this.Controls.Add(this.ProductName);
            this.Controls.Add(this.statusName);
            this.Controls.Add(this.DateText);
            this.Controls.Add(this.labelNewFiles);
            this.Controls.Add(this.Indicator);
            this.Controls.Add(this.viewDownload1);
            this.Controls.Add(this.Description);
            this.MinimumSize = new System.Drawing.Size(0, 60);
            this.Name = "ViewProduct";
            this.Size = new System.Drawing.Size(520, 115);
            this.Load += new System.EventHandler(this.ViewProduct_Load);
            this.SizeChanged += new System.EventHandler(this.ViewProduct_SizeChanged);
            this.Click += new System.EventHandler(this.Frame_Click);
            this.DoubleClick += new System.EventHandler(this.Frame_DoubleClick);
            this.MouseEnter += new System.EventHandler(this.ViewProduct_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.ViewProduct_MouseLeave);
            ((System.ComponentModel.ISupportInitialize)(this.Indicator)).EndInit();
            this.contextAdmin.ResumeLayout(false);
            this.contextEqual.ResumeLayout(false);
            this.contextOnline.ResumeLayout(false);
            this.contextOffline.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label ProductName;
        private System.Windows.Forms.Label Description;
        private System.Windows.Forms.PictureBox Indicator;
        private ViewDownload viewDownload1;
        private System.Windows.Forms.Label statusName;
        private System.Windows.Forms.ContextMenuStrip contextAdmin;
        private System.Windows.Forms.ToolStripMenuItem executeButton;
        private System.Windows.Forms.ToolStripMenuItem redownloadButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem moveUp;
        private System.Windows.Forms.ToolStripMenuItem moveDown;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem administration;
        private System.Windows.Forms.ToolStripMenuItem signIn;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem uploadToServer;
        private System.Windows.Forms.ToolStripMenuItem deleteFromServer;
        private System.Windows.Forms.ToolStripMenuItem editTags;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem updateContent;
        private System.Windows.Forms.ContextMenuStrip contextEqual;
        private System.Windows.Forms.ToolStripMenuItem executeButton2;
        private System.Windows.Forms.ToolStripMenuItem redownloadButton2;
        private System.Windows.Forms.ToolStripMenuItem clearLocalFiles;
        private System.Windows.Forms.ContextMenuStrip contextOnline;
        private System.Windows.Forms.ToolStripMenuItem downloadFile;
        private System.Windows.Forms.ContextMenuStrip contextOffline;
        private System.Windows.Forms.ToolStripMenuItem executeButton3;
        private System.Windows.Forms.ToolStripMenuItem clearLocalFiles3;
        private System.Windows.Forms.ToolStripMenuItem removeItem;
        private System.Windows.Forms.ToolStripMenuItem viewLocalFiles1;
        private System.Windows.Forms.ToolStripMenuItem viewLocalFiles2;
        private System.Windows.Forms.ToolStripMenuItem viewLocalFiles3;
        private System.Windows.Forms.Label DateText;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem OfflineInstaller1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem OfflineInstaller2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem OfflineInstaller3;
        private System.Windows.Forms.Label labelNewFiles;
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.Timer UpdateLine;
        private System.Windows.Forms.ToolStripMenuItem clearLocalFilesToolStripMenuItem;
    }
}
