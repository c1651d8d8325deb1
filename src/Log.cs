using System;
using System.IO;

namespace Lanrenex
{
    /// <summary>
    /// Appends one line per message to a file in the working folder.
    /// </summary>
    public class Log
    {
        private string fileName;

        public Log(string fileName)
        {
            this.fileName = fileName;
        }

        public void Write(string text)
        {
            lock (this)
            {
                File.AppendAllText(fileName, DateTime.Now.ToString("s") + " " + text + Environment.NewLine);
            }
        }
    }
}
