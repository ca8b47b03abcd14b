// Stand-in for Unity's Header attribute; it changes nothing here.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string text)
        {
        }
    }
}
