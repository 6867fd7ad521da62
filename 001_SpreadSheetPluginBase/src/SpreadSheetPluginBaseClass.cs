/*
 * Abstract base for spreadsheet plugins that leaves extension, CSV reading and saving to
 * subclasses. It offers cooperative cancellation: RequestStop sets a flag that long-running work
 * polls through IsCancel.
 */
namespace SpreadSheetPluginBase
{
    using SpreadSheetPlugin;
    using System;

    public abstract class SpreadSheetPluginBaseClass : ISpreadSheetPlugin, IDisposable
    {
        /// <summary>
        /// Volatile so that a stop requested on one thread is seen by another thread polling
        /// IsCancel.
        /// </summary>
        protected volatile bool m_shouldStop = false;

        public SpreadSheetPluginBaseClass()
        {
        }

        private void ReleaseResources()
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public abstract string GetExtension();
        public virtual bool IsCancel()
        {
            return m_shouldStop;
        }

        public abstract void ReadCsvFile(string path);
        public virtual void RequestStop()
        {
            m_shouldStop = true;
        }

        public abstract void Save(string fileName);

        protected virtual void Dispose(bool disposing)
        {
            // Resources are released only on the explicit Dispose path.
            if (disposing)
                ReleaseResources();
        }
    }
}
