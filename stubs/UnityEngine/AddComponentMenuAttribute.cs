// Stand-in for Unity's AddComponentMenu attribute; it changes nothing here.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenuAttribute : Attribute
    {
        public AddComponentMenuAttribute(string text)
        {
        }
    }
}
