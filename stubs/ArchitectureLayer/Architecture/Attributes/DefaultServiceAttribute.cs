// Stand-in for the missing framework's kernel: DefaultServiceAttribute, marks a service class the start registers on its owner.
using System;

namespace ArchitectureLayer.Architecture.Attributes
{
    /// <summary>
    /// Marks a service class. IsDefault tells whether the service belongs to the owner's default
    /// set (registered with the owner) or is an optional one.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class DefaultServiceAttribute : Attribute
    {
        public DefaultServiceAttribute()
            : this(true)
        {
        }

        public DefaultServiceAttribute(bool isDefault)
        {
            IsDefault = isDefault;
        }

        public bool IsDefault { get; private set; }
    }
}
