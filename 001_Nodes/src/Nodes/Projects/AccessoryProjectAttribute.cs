/*
 * Attribute that tags a class with one Node.AcsID accessory value, fixed when the attribute is
 * constructed and read back through a getter-only property.
 */
using System;

namespace DACS.Nodes.Projects
{
    [AttributeUsage( AttributeTargets.Class, AllowMultiple=false )]
    public class AccessoryProjectAttribute : Attribute
    {
        public Node.AcsID Accessory
        {
            get { return m_accessory; }
        }
        private Node.AcsID m_accessory;

        public AccessoryProjectAttribute( Node.AcsID accessory )
        {
            m_accessory = accessory;
        }
    }
}
