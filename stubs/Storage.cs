// Replacement for Microsoft.Xna.Framework.Storage, which MonoGame lacks, on real files. The device
// is always connected; selecting it and opening a container complete at once. A container is one
// folder, named after the container, under the user's local application data folder
// (XDG_DATA_HOME or ~/.local/share on Linux). Only the members the project calls are here.
using System;
using System.IO;
using Microsoft.Xna.Framework.GamerServices;

namespace Microsoft.Xna.Framework.Storage
{
    public sealed class StorageDevice
    {
        public bool IsConnected { get { return true; } }

        public static IAsyncResult BeginShowSelector(AsyncCallback Callback, object State)
        {
            return Guide.Complete(new StorageDevice(), Callback, State);
        }

        public static StorageDevice EndShowSelector(IAsyncResult Result)
        {
            return ((System.Threading.Tasks.Task<StorageDevice>)Result).Result;
        }

        public IAsyncResult BeginOpenContainer(string DisplayName, AsyncCallback Callback, object State)
        {
            string Root = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create);
            return Guide.Complete(new StorageContainer(Path.Combine(Root, DisplayName)), Callback, State);
        }

        public StorageContainer EndOpenContainer(IAsyncResult Result)
        {
            return ((System.Threading.Tasks.Task<StorageContainer>)Result).Result;
        }
    }

    public sealed class StorageContainer : IDisposable
    {
        private readonly string mFolder;

        internal StorageContainer(string Folder)
        {
            mFolder = Folder;
            Directory.CreateDirectory(Folder);
        }

        public Stream OpenFile(string File, FileMode Mode, FileAccess Access)
        {
            return new FileStream(Path.Combine(mFolder, File), Mode, Access);
        }

        public void Dispose() { }
    }
}
