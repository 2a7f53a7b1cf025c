// Stand-in for the application block's application base, written from what src/ needs: a small
// working replacement, not the block itself.
namespace Microsoft.Practices.CompositeUI
{
    /// <summary>
    /// Runs an application around a root WorkItem: Run creates it, lets the derived class build
    /// the shell and its services, then starts the application.
    /// </summary>
    public abstract class WorkItemApplication<TWorkItem> where TWorkItem : WorkItem, new()
    {
        public TWorkItem RootWorkItem { get; private set; }

        public void Run()
        {
            RootWorkItem = new TWorkItem();
            CreateShell();
            AfterShellCreated();
            Start();
        }

        /// <summary>Creates the shell and the services it needs.</summary>
        protected abstract void CreateShell();

        /// <summary>Called once the shell exists, before Start.</summary>
        protected virtual void AfterShellCreated()
        {
        }

        /// <summary>Starts the application; returns when it ends.</summary>
        protected abstract void Start();
    }
}
