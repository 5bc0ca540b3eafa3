/*
 * Reads and writes a property through its PropertyDescriptor. A shared instance is exposed through
 * Singleton, and the members are virtual so subclasses can override them.
 */
namespace Jalvador.BaseLib
{
    using System;
    using System.Linq.Expressions;
    using System.ComponentModel;

    public class PropertyValueThroughDescriptor
    {
        public static PropertyValueThroughDescriptor Instance { get { return Singleton<PropertyValueThroughDescriptor>.Instance; } }

        public virtual object GetValue(object instance, PropertyDescriptor descriptor)
        {
            return descriptor.GetValue(instance);
        }

        public virtual void SetValue(object instance, object value, PropertyDescriptor descriptor)
        {
            // A string assigned to a non-string property is first converted by the descriptor's
            // TypeConverter; for example, "42" for an int property becomes 42.
            if (value is string && descriptor.PropertyType != typeof(string))
            {
                value = descriptor.Converter.ConvertFromString((string)value);
            }
            descriptor.SetValue(instance, value);
        }
    }
}
