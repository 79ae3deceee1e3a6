/*
 * Pairs an object with the public property of its runtime type named s; Property is null when no
 * such property exists.
 */
namespace LanvoTor
{
    using Management;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    internal class PropObject
    {
        public object obj;
        public PropertyInfo Property;

        public PropObject(string s, object o)
        {
            this.Property = o.GetType().GetProperty(s);
            this.obj = o;
        }
    }
}
