// Stand-in for the EasyStorage save library, which no package registry serves: only the members
// that Game1 calls, keeping each file in a folder per container under the user's local
// application data folder ($XDG_DATA_HOME, else ~/.local/share).
using System;
using System.IO;

namespace EasyStorage
{
    public delegate void FileAction(Stream stream);

    public interface IAsyncSaveDevice
    {
        bool FileExists(string containerName, string fileName);
        void Save(string containerName, string fileName, FileAction saveAction);
        void Load(string containerName, string fileName, FileAction loadAction);
    }

    public class FolderSaveDevice : IAsyncSaveDevice
    {
        static string PathOf(string containerName, string fileName)
        {
            string root = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create);
            return Path.Combine(root, containerName, fileName);
        }

        public bool FileExists(string containerName, string fileName)
        {
            return File.Exists(PathOf(containerName, fileName));
        }

        public void Save(string containerName, string fileName, FileAction saveAction)
        {
            string path = PathOf(containerName, fileName);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (FileStream stream = File.Create(path))
                saveAction(stream);
        }

        public void Load(string containerName, string fileName, FileAction loadAction)
        {
            using (FileStream stream = File.OpenRead(PathOf(containerName, fileName)))
                loadAction(stream);
        }
    }
}
