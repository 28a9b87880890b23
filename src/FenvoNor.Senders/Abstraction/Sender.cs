using FenvoNor.Objects.Log;
using FenvoNor.Objects.Models;
using FenvoNor.Objects.Models.Interfaces;
using FenvoNor.Sender.Manager;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;


namespace FenvoNor.Senders.Abstraction
{
    public abstract class Sender : ISender
    {
        protected object syncQueue;
        protected object syncStorage;

        protected Queue<FilePath> filePaths;
        protected IPathStorage pathStorage;
        protected ILog logInstance;

        protected ISenderManager senderManager;
        private bool runService;

        public Sender(bool runService, Queue<FilePath> filePaths, IPathStorage pathStorage, object syncStorage, object syncQueue)
        {
            logInstance = Log.GetInstance;
            this.runService = runService;
            
            this.filePaths = filePaths;
            this.pathStorage = pathStorage;

            this.syncStorage = syncStorage;
            this.syncQueue = syncQueue;
        }

        // Interface methods
        public virtual IPathStorage Stop(bool run)
        {
            runService = run;
            return pathStorage;
        }

        public virtual bool FindInStorage(string path)
        {
            lock(syncStorage)
            {
                return pathStorage.Paths.Any(x => string.Equals(x.Path, path));
            }
        }

        public virtual void WatchFilePaths()
        {
            try
            {
                FilePath data = null;

                while (runService)
                {
                    Thread.Sleep(1000);
                    lock (syncQueue)
                    {
                        if (filePaths.Count != 0)
                        {
                            try
                            {
                                data = filePaths.Dequeue();
                                ReadData(data);
                            }
                            catch (Exception ex)
                            {
                                logInstance.Error($"Error while reading file: {data?.Path}, {ex}");
                            }
                        }
                    }
                }
            }
            catch (Exception) { }
        }
        // /Interface methods

        // Public virtual methods
        public virtual void SendStatus(string status){ }
        // /Public virtual methods

        // Protected virtual methods
        protected virtual void DeleteFile(string path)
        {
            try
            {
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
            }
            catch (Exception ex)
            {
                logInstance.Error($"Error while deleting file: {path}, {ex}");
            }
        }

        protected virtual void ReadData(IFilePath path)
        {
            string data = string.Empty;
            var filePath = path.Path;
            if (File.Exists(filePath))
            {
                data = File.ReadAllText(filePath);

                if (!string.IsNullOrEmpty(data))
                {
                    if (!path.IsSent && SendData(data, filePath))
                    {
                        if (path.Delete)
                            DeleteFile(filePath);
                        else
                        {
                            path.IsSent = true;
                            lock (syncStorage)
                            {
                                pathStorage.Paths.Enqueue((FilePath)path);
                            }
                        }
                    }
                    return;
                }
                logInstance.Warning($"File is empty: {filePath}");
                return;
            }
            logInstance.Warning($"File does not exist: {filePath}");
        }
        // /Protected virtual methods


        // Protected abstract methods 
        protected abstract bool SendData(string data, string path);
        // /Protected abstract methods
    }

}
