// Stand-in for the Door library (Object, Event, ObjectArray) that the program calls: written
// from its callers, on reflection.
using System;
using System.Reflection;
using System.Windows.Forms;

namespace Door
{
    /// <summary>
    /// Holds any object and reads its properties by name.
    /// </summary>
    public class Object
    {
        public object Value;

        /// <summary>
        /// The program always passes false.
        /// </summary>
        public Object(bool unused)
        {
        }

        public void FromControl(Control control)
        {
            Value = control;
        }

        public object GetProperty(string name)
        {
            return Value.GetType().GetProperty(name).GetValue(Value, null);
        }
    }

    /// <summary>
    /// Catches an event of any object; its arguments are kept in Data and NewEvent is raised.
    /// </summary>
    public class Event
    {
        public event EventHandler NewEvent;
        public object Data;

        public Event(object target, string eventName)
        {
            EventInfo info = target.GetType().GetEvent(eventName);
            info.AddEventHandler(target, Delegate.CreateDelegate(info.EventHandlerType, this, typeof(Event).GetMethod("Caught")));
        }

        public void Caught(object sender, EventArgs e)
        {
            Data = e;
            if (NewEvent != null) NewEvent(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// The type of a field of the program, which never uses it.
    /// </summary>
    public class ObjectArray
    {
    }
}
