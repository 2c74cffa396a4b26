/*
 * Event data for view events: an optional argument array, null from the parameterless constructor,
 * while new ViewEventArgs(tag) stores a one-element array holding tag.
 */
using System;

namespace Zalnodor.Interest.App.Views.Shared
{
    public sealed class ViewEventArgs : EventArgs
    {
        private Object[] _arguments;

        public Object[] Arguments
        {
            get { return _arguments; }
            private set { _arguments = value; }
        }

        public ViewEventArgs() : base()
        {
            Arguments = null;
        }

        public ViewEventArgs(params Object[] arguments) : base()
        {
            Arguments = arguments;
        }
    }
}
