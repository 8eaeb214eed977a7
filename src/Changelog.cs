/*
 * Holds one recorded property change together with its owning type name and change time. Also
 * defines the attribute that marks classes or properties for change tracking, with a display name
 * and an ignore flag. A separate exception type is declared for change-tracking errors.
 */
using System;

namespace RALNOZA.Utils
{
    public class Changelog<T>
    {
        /// <summary>
        /// Defaults to the full name of T. Only the six-argument constructor replaces it.
        /// </summary>
        public string ClassName { get; set; } = typeof(T).FullName;

        public Changelog()
        {
        }

        public Changelog(string propertyName, string displayName, string oldValue, string newValue)
        {
            PropertyName = propertyName;
            DisplayName = displayName;
            OldValue = oldValue;
            NewValue = newValue;
        }

        public Changelog(string className, string propertyName, string displayName, string oldValue, string newValue, DateTime changedTime) : this(propertyName, displayName, oldValue, newValue)
        {
            ClassName = className;
            ChangedTime = changedTime;
        }

        public string PropertyName { get; set; }
        public string DisplayName { get; set; }
        public string OldValue { get; set; }
        public string NewValue { get; set; }
        /// <summary>
        /// Defaults to the local time at which the entry is created, unless the six-argument
        /// constructor supplies a time.
        /// </summary>
        public DateTime ChangedTime { get; set; } = DateTime.Now;
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property)]
    public class ChangeTrackingAttribute :Attribute 
    {
        /// <summary>
        /// A shared instance with no display name and Ignore false.
        /// </summary>
        public static readonly ChangeTrackingAttribute Default = new ChangeTrackingAttribute();

        public ChangeTrackingAttribute() { }

        public ChangeTrackingAttribute(bool Ignore = false)
        {
            this.IgnoreValue = Ignore;
        }

        /// <summary>
        /// Chains to the Ignore constructor with false, so a display name alone keeps the property
        /// tracked.
        /// </summary>
        public ChangeTrackingAttribute(string DisplayName) : this(false)
        {
            this.DisplayNameValue = DisplayName;
        }

        public ChangeTrackingAttribute(string DisplayName, bool Ignore) : this(Ignore)
        {
            this.DisplayNameValue = DisplayName;
        }

        public virtual string DisplayName
        {
            get { return this.DisplayNameValue; }
        }

        public virtual bool Ignore
        {
            get { return this.IgnoreValue; }
        }

        /// <summary>
        /// The backing values are protected so subclasses can set them, while DisplayName and
        /// Ignore stay read-only and overridable.
        /// </summary>
        protected string DisplayNameValue { get; set; }
        protected bool IgnoreValue { get; set; }
    }

    public class ChangeTrackingException : Exception
    {
        public ChangeTrackingException() { }
        public ChangeTrackingException(string message) : base(message) { }
        public ChangeTrackingException(string message, Exception innerException) : base(message, innerException) { }
    }
}
