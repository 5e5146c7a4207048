/*
 * Marker attribute that can be placed only on properties and carries no data, hidden from default
 * editor member lists by its Advanced browsable setting.
 */
using System;
using System.ComponentModel;

namespace Xceed.Chart.Server
{
    [AttributeUsage( AttributeTargets.Property )]
    [EditorBrowsable( EditorBrowsableState.Advanced )]
    public class BinarySerializationPropertyAttribute : Attribute
    {
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public BinarySerializationPropertyAttribute()
        {
        }
    }
}
