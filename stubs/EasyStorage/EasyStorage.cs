// Replacement for the EasyStorage library (no registry serves it): only the members that SaveLoadManager calls.
// It really stores: each container is a sub-folder of a folder on disk, each file a file in it.
using System;
using System.IO;
using Microsoft.Xna.Framework;

namespace EasyStorage
{
    public delegate void FileAction(Stream stream);

    public enum SaveDeviceEventResponse
    {
        Force
    }

    public class SaveDeviceEventArgs : EventArgs
    {
        public SaveDeviceEventResponse Response { get; set; }
    }

    public interface IAsyncSaveDevice
    {
        bool IsReady { get; }
        event EventHandler<SaveDeviceEventArgs> DeviceSelectorCanceled;
        event EventHandler<SaveDeviceEventArgs> DeviceDisconnected;
        event EventHandler DeviceSelected;
        void PromptForDevice();
        bool FileExists(string containerName, string fileName);
        void Load(string containerName, string fileName, FileAction loadAction);
        void SaveAsync(string containerName, string fileName, FileAction saveAction);
    }

    /// <summary>A save device on the local disk, shared by all players.</summary>
    public class SharedSaveDevice : IAsyncSaveDevice, IGameComponent
    {
        /// <summary>The folder that holds the containers; the user's application data folder unless set.</summary>
        public static string RootPath = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.Create), "StarAttack");

        private readonly object fileLock = new object();

        public bool IsReady { get; private set; }

        public event EventHandler<SaveDeviceEventArgs> DeviceSelectorCanceled;
        public event EventHandler<SaveDeviceEventArgs> DeviceDisconnected;
        public event EventHandler DeviceSelected;

        public void Initialize()
        {
        }

        /// <summary>The disk needs no choosing: the device becomes ready at once.</summary>
        public void PromptForDevice()
        {
            Directory.CreateDirectory(RootPath);
            IsReady = true;
            if (DeviceSelected != null)
                DeviceSelected(this, EventArgs.Empty);
        }

        private static string GetPath(string containerName, string fileName)
        {
            return Path.Combine(RootPath, containerName, fileName);
        }

        public bool FileExists(string containerName, string fileName)
        {
            return File.Exists(GetPath(containerName, fileName));
        }

        public void Load(string containerName, string fileName, FileAction loadAction)
        {
            lock (fileLock)
                using (FileStream stream = File.OpenRead(GetPath(containerName, fileName)))
                    loadAction(stream);
        }

        public void SaveAsync(string containerName, string fileName, FileAction saveAction)
        {
            string path = GetPath(containerName, fileName);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // Written at once: the game may exit right after a save.
            lock (fileLock)
                using (FileStream stream = File.Create(path))
                    saveAction(stream);
        }
    }
}
