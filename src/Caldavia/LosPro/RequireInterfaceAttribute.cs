/*
 * A class-only, non-inherited attribute that stores one Type, used here to name the interface a
 * component requires.
 */
using System;

namespace Caldavia.LosPro
{
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class RequireInterfaceAttribute : Attribute
    {
        public RequireInterfaceAttribute(Type type)
        {
            this.type = type;
        }

        public Type type { get; private set; }
    }
}
