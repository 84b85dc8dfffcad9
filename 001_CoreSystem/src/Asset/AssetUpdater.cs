/*
 * Defines the shared shell for an asset update process: subclasses implement Start, Update and
 * BeginDownload, and report progress through the protected Touch methods, which raise the matching
 * public events only when they have subscribers.
 */
using UnityEngine;

namespace CoreSystem.Asset
{
    public abstract class AssetUpdater
    {
        /// <summary>
        /// Stages reported to StepEvent through TouchStep as the subclass advances.
        /// </summary>
        public enum ProcessStep
        {
            CheckVersion,
            PreperData,
            Validate,
            NewVersion
        }

        /// <summary>
        /// Filled in by the subclass; the readonly field keeps one instance for the updater's
        /// lifetime, while its fields stay writable.
        /// </summary>
        public class NewVersionInfo
        {
            public string message = string.Empty;
            public string lastVersion = string.Empty;
            public string newVersion = string.Empty;
            public int totalSize = 0;
            public bool needRedownload = false;
        }

        public enum ErrorType
        {
            Setting,
            Connect,
            Download,
            Data,
            Access,
            Missing
        }

        public event Basis.Param1Handler<ProcessStep> StepEvent;
        public event Basis.Param2Handler<ErrorType, string> ErrorEvent;
        public event Basis.Param2Handler<string, float> DownloadEvent;
        public event Basis.DefaultHandler CompletedEvent;

        public bool isAutoDownload = true;
        public readonly NewVersionInfo newVersionInfo = new NewVersionInfo();

        protected bool m_IsCompleted = false;

        public abstract bool Start();
        public abstract void Update();
        public abstract void BeginDownload();

        public virtual bool IsCompleted()
        {
            return m_IsCompleted;
        }
        
        protected virtual void TouchStep(ProcessStep step)
        {
            if (StepEvent != null)
            {
                StepEvent(step);
            }
        }

        protected virtual void TouchError(ErrorType type)
        {
            // Reports the error with an empty message when there is no detail text.
            TouchError(type, string.Empty);
        }
        
        protected virtual void TouchError(ErrorType type, string message)
        {
            if (ErrorEvent != null)
            {
                ErrorEvent(type, message);
            }
        }
        
        protected virtual void TouchDownload(string filename,float percentage)
        {
            if (DownloadEvent != null)
            {
                DownloadEvent(filename,percentage);
            }
        }
        
        protected virtual void TouchCompleted()
        {
            // Set before the event is raised, so completed handlers already see IsCompleted return
            // true.
            m_IsCompleted = true;
            if (CompletedEvent != null)
            {
                CompletedEvent();
            }
        }
    }
}
