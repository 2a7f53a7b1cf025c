// Stand-in for the application block's commands, written from what src/ calls: a small working
// replacement, not the block itself.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace Microsoft.Practices.CompositeUI.Commands
{
    public enum CommandStatus
    {
        Enabled,
        Disabled,
        Unavailable
    }

    /// <summary>
    /// A named command: its invokers run it through command adapters while it is Enabled.
    /// </summary>
    public class Command
    {
        private readonly WorkItem workItem;
        private readonly List<CommandAdapter> adapters = new List<CommandAdapter>();
        private CommandStatus status = CommandStatus.Enabled;

        internal Command(WorkItem workItem, string name)
        {
            this.workItem = workItem;
            Name = name;
        }

        public string Name { get; private set; }

        /// <summary>Raised when the command is executed.</summary>
        public event EventHandler ExecuteAction;

        public CommandStatus Status
        {
            get { return status; }
            set
            {
                if (status == value)
                    return;
                status = value;
                foreach (CommandAdapter adapter in adapters.ToArray())
                    adapter.NotifyCommandChanged(this);
            }
        }

        /// <summary>Runs the command's handlers if it is Enabled.</summary>
        public void Execute()
        {
            if (status == CommandStatus.Enabled && ExecuteAction != null)
                ExecuteAction(this, EventArgs.Empty);
        }

        /// <summary>
        /// Binds the named event of the invoker through the adapter mapped to its type or a base
        /// type of it.
        /// </summary>
        public void AddInvoker(object invoker, string eventName)
        {
            if (invoker == null)
                throw new ArgumentNullException("invoker");
            Type adapterType = workItem.CommandAdapterMap.GetAdapterType(invoker.GetType());
            if (adapterType == null)
                throw new InvalidOperationException("No command adapter is mapped for " + invoker.GetType());
            CommandAdapter adapter = adapters.Find(a => a.GetType() == adapterType);
            if (adapter == null)
            {
                adapter = (CommandAdapter)Activator.CreateInstance(adapterType);
                adapter.BindCommand(this);
                adapters.Add(adapter);
            }
            adapter.AddInvoker(invoker, eventName);
        }

        public void RemoveInvoker(object invoker, string eventName)
        {
            foreach (CommandAdapter adapter in adapters)
                adapter.RemoveInvoker(invoker, eventName);
        }
    }

    /// <summary>
    /// The commands of a WorkItem; the indexer creates a command the first time a name is used.
    /// </summary>
    public class CommandCollection
    {
        private readonly WorkItem workItem;
        private readonly Dictionary<string, Command> commands = new Dictionary<string, Command>();

        internal CommandCollection(WorkItem workItem)
        {
            this.workItem = workItem;
        }

        public Command this[string commandName]
        {
            get
            {
                Command command;
                if (!commands.TryGetValue(commandName, out command))
                {
                    command = new Command(workItem, commandName);
                    commands.Add(commandName, command);
                }
                return command;
            }
        }
    }

    /// <summary>
    /// Maps invoker types to the command adapter types that bind them. Controls and
    /// ToolStripItems are mapped from the start.
    /// </summary>
    public class CommandAdapterMap
    {
        private readonly Dictionary<Type, Type> map = new Dictionary<Type, Type>();

        public CommandAdapterMap()
        {
            Register(typeof(Control), typeof(ControlCommandAdapter));
            Register(typeof(ToolStripItem), typeof(ToolStripItemCommandAdapter));
        }

        public void Register(Type invokerType, Type adapterType)
        {
            map[invokerType] = adapterType;
        }

        internal Type GetAdapterType(Type invokerType)
        {
            for (Type type = invokerType; type != null; type = type.BaseType)
            {
                Type adapterType;
                if (map.TryGetValue(type, out adapterType))
                    return adapterType;
            }
            return null;
        }
    }

    /// <summary>
    /// The base of command adapters: it binds invokers to the commands it serves.
    /// </summary>
    public abstract class CommandAdapter
    {
        private readonly List<Command> commands = new List<Command>();

        internal void BindCommand(Command command)
        {
            if (!commands.Contains(command))
                commands.Add(command);
        }

        internal void NotifyCommandChanged(Command command)
        {
            OnCommandChanged(command);
        }

        public abstract void AddInvoker(object invoker, string eventName);

        public abstract void RemoveInvoker(object invoker, string eventName);

        protected virtual void OnCommandChanged(Command command)
        {
        }

        /// <summary>Executes every bound command; a command runs only while Enabled.</summary>
        protected void FireCommand()
        {
            foreach (Command command in commands.ToArray())
                command.Execute();
        }
    }

    /// <summary>
    /// A command adapter that hooks named events of invokers of type TInvoker through reflection.
    /// </summary>
    public class EventCommandAdapter<TInvoker> : CommandAdapter
    {
        private readonly Dictionary<TInvoker, List<string>> invokers = new Dictionary<TInvoker, List<string>>();

        public EventCommandAdapter()
        {
        }

        public EventCommandAdapter(TInvoker invoker, string eventName)
        {
            AddInvoker(invoker, eventName);
        }

        /// <summary>Each invoker with the names of its events that are hooked.</summary>
        protected Dictionary<TInvoker, List<string>> Invokers
        {
            get { return invokers; }
        }

        public override void AddInvoker(object invoker, string eventName)
        {
            TInvoker typed = (TInvoker)invoker;
            List<string> events;
            if (!invokers.TryGetValue(typed, out events))
            {
                events = new List<string>();
                invokers.Add(typed, events);
            }
            if (events.Contains(eventName))
                return;
            EventInfo info = GetEvent(invoker, eventName);
            info.AddEventHandler(invoker, CreateHandler(info));
            events.Add(eventName);
        }

        public override void RemoveInvoker(object invoker, string eventName)
        {
            if (!(invoker is TInvoker))
                return;
            TInvoker typed = (TInvoker)invoker;
            List<string> events;
            if (!invokers.TryGetValue(typed, out events) || !events.Remove(eventName))
                return;
            EventInfo info = GetEvent(invoker, eventName);
            info.RemoveEventHandler(invoker, CreateHandler(info));
            if (events.Count == 0)
                invokers.Remove(typed);
        }

        private static EventInfo GetEvent(object invoker, string eventName)
        {
            EventInfo info = invoker.GetType().GetEvent(eventName);
            if (info == null)
                throw new ArgumentException("The invoker has no event named " + eventName, "eventName");
            return info;
        }

        // A delegate of the event's own type bound to this adapter, equal each time it is made,
        // so that RemoveEventHandler finds the one AddEventHandler attached.
        private Delegate CreateHandler(EventInfo info)
        {
            MethodInfo method = typeof(EventCommandAdapter<TInvoker>).GetMethod("InvokerEventHandler", BindingFlags.NonPublic | BindingFlags.Instance);
            return Delegate.CreateDelegate(info.EventHandlerType, this, method);
        }

        private void InvokerEventHandler(object sender, EventArgs e)
        {
            FireCommand();
        }
    }

    /// <summary>Binds Controls; each is enabled only while its command is Enabled.</summary>
    public class ControlCommandAdapter : EventCommandAdapter<Control>
    {
        protected override void OnCommandChanged(Command command)
        {
            base.OnCommandChanged(command);
            foreach (Control control in Invokers.Keys)
                control.Enabled = command.Status == CommandStatus.Enabled;
        }
    }

    /// <summary>Binds ToolStripItems; each is enabled only while its command is Enabled.</summary>
    public class ToolStripItemCommandAdapter : EventCommandAdapter<ToolStripItem>
    {
        protected override void OnCommandChanged(Command command)
        {
            base.OnCommandChanged(command);
            foreach (ToolStripItem item in Invokers.Keys)
                item.Enabled = command.Status == CommandStatus.Enabled;
        }
    }
}
