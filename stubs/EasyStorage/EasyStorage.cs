// Replaces EasyStorage, an outside XNA storage library that no registry serves: a working save device
// on this machine's one storage, keeping files in <LocalApplicationData>/extreamTTT/<container>/<file>.
using System;
using System.IO;
using Microsoft.Xna.Framework;

namespace EasyStorage
{
    public enum Language { English, French, German, Italian, Japanese, Spanish }

    public static class EasyStorageSettings
    {
        public static Language[] SupportedLanguages { get; private set; }

        public static void SetSupportedLanguages(params Language[] languages)
        {
            SupportedLanguages = languages;
        }
    }

    public delegate void FileAction(Stream stream);

    /// <summary>
    /// Only Nothing exists here, unlike EasyStorage, which also offers Prompt and Force, so a
    /// handler cannot ask for the device prompt again.
    /// </summary>
    public enum SaveDeviceEventResponse { Nothing }

    public class SaveDeviceEventArgs : EventArgs
    {
        public SaveDeviceEventResponse Response { get; set; }
    }

    public interface IAsyncSaveDevice
    {
        bool IsReady { get; }
        bool FileExists(string containerName, string fileName);
        void Load(string containerName, string fileName, FileAction loadAction);
        void SaveAsync(string containerName, string fileName, FileAction saveAction);
    }

    public abstract class SaveDevice : IGameComponent, IUpdateable, IAsyncSaveDevice
    {
        bool promptPending;

        public bool IsReady { get; private set; }
        public event EventHandler<EventArgs> DeviceSelected;
        public event EventHandler<SaveDeviceEventArgs> DeviceSelectorCanceled;
        public event EventHandler<SaveDeviceEventArgs> DeviceDisconnected;

        public bool Enabled => true;
        public int UpdateOrder => 0;
        public event EventHandler<EventArgs> EnabledChanged { add { } remove { } }
        public event EventHandler<EventArgs> UpdateOrderChanged { add { } remove { } }

        public void Initialize() { }

        /// <summary>
        /// The choice is made in the next Update, as a selector's would be.
        /// </summary>
        public void PromptForDevice()
        {
            promptPending = true;
        }

        /// <summary>
        /// A PC has one storage, so it is taken without a prompt.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            if (!promptPending)
                return;
            promptPending = false;
            IsReady = true;
            DeviceSelected?.Invoke(this, EventArgs.Empty);
        }

        static string PathOf(string containerName, string fileName) =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "extreamTTT", containerName, fileName);

        public bool FileExists(string containerName, string fileName) => File.Exists(PathOf(containerName, fileName));

        public void Load(string containerName, string fileName, FileAction loadAction)
        {
            using (Stream stream = File.OpenRead(PathOf(containerName, fileName)))
                loadAction(stream);
        }

        /// <summary>
        /// Writes on the calling thread before returning, unlike EasyStorage's SaveAsync, which
        /// saves in the background and reports completion by an event.
        /// </summary>
        public void SaveAsync(string containerName, string fileName, FileAction saveAction)
        {
            string path = PathOf(containerName, fileName);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (Stream stream = File.Create(path))
                saveAction(stream);
        }
    }

    public class SharedSaveDevice : SaveDevice { }
}
