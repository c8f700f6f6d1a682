// Stand-in for Prism 4's event aggregator: one event object per type, handlers run on the UI thread.
using System;
using System.Collections.Generic;
using System.Windows;

namespace Microsoft.Practices.Prism.Events
{
    public enum ThreadOption
    {
        UIThread
    }

    public interface IEventAggregator
    {
        T GetEvent<T>() where T : new();
    }

    public class EventAggregator : IEventAggregator
    {
        private readonly Dictionary<Type, object> events = new Dictionary<Type, object>();

        public T GetEvent<T>() where T : new()
        {
            lock (this.events)
            {
                if (!this.events.TryGetValue(typeof(T), out var compositeEvent))
                {
                    compositeEvent = new T();
                    this.events.Add(typeof(T), compositeEvent);
                }

                return (T)compositeEvent;
            }
        }
    }

    public class CompositePresentationEvent<T>
    {
        private readonly List<Action<T>> actions = new List<Action<T>>();

        /// <summary>
        /// Prism's two-argument Subscribe keeps only a weak reference to the action and returns a
        /// token; this stub holds the action strongly, returns nothing and ignores threadOption.
        /// </summary>
        public void Subscribe(Action<T> action, ThreadOption threadOption)
        {
            lock (this.actions)
            {
                this.actions.Add(action);
            }
        }

        public void Publish(T payload)
        {
            Action<T>[] subscribers;
            lock (this.actions)
            {
                subscribers = this.actions.ToArray();
            }

            var dispatcher = Application.Current.Dispatcher;
            var onDispatcher = dispatcher.CheckAccess();
            foreach (var action in subscribers)
            {
                if (onDispatcher)
                    action(payload);
                else
                    dispatcher.BeginInvoke(action, payload);
            }
        }
    }
}
