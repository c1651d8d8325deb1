// Stand-in for the program's native script core (ucore32.dll), which this project doesn't hold.
// It runs a plain script: one command a line, the CommandID name and its arguments separated by
// tabs. Arguments and results pass through a value stack as the native core's do.
using System;
using System.Collections.Generic;
using System.IO;
using Ionic.Crc;

namespace Lanrenex.Classes
{
    public static class CoreExecuter
    {
        public enum CommandID
        {
            Message,
            OpenFolderDialog,
            OpenFileDialog,
            OpenSelector,
            UpdateStatus,
            GetWord,
            ExtractFile,
            ExtractFiles,
            SearchVisualStudioDirectory,
            CheckAdmin,
            GetProjectsList,
            ReadLinkPath,
            ReadResource
        }

        public delegate int CommandCallback(CommandID code);

        private static List<object> stack = new List<object>();

        public static void Stack_PushString(string value)
        {
            stack.Add(value);
        }

        public static void Stack_PushInt(int value)
        {
            stack.Add(value);
        }

        public static void Stack_PushUInt(uint value)
        {
            stack.Add(value);
        }

        public static string Stack_PeekString()
        {
            return Convert.ToString(Pop());
        }

        public static int Stack_PeekInt()
        {
            return Convert.ToInt32(Pop());
        }

        private static object Pop()
        {
            object value = stack[stack.Count - 1];
            stack.RemoveAt(stack.Count - 1);
            return value;
        }

        /// <summary>
        /// Takes the script off the stack and runs it. Returns 0 at the end, -1 when a command is
        /// unknown or its handler returns -1.
        /// </summary>
        public static int BeginExec(CommandCallback callback)
        {
            string[] lines = Stack_PeekString().Replace("\r", "").Split('\n');

            foreach (string line in lines)
            {
                if (line.Trim().Length == 0)
                    continue;

                string[] words = line.Trim().Split('\t');
                CommandID code;
                if (!Enum.TryParse(words[0], out code))
                    return -1;

                for (int i = words.Length - 1; i > 0; i--)
                    Stack_PushString(words[i]);

                if (callback(code) == -1)
                    return -1;
            }

            return 0;
        }

        public static int Crc32(string path)
        {
            using (FileStream stream = File.OpenRead(path))
                return new CRC32().GetCrc32(stream);
        }
    }
}
