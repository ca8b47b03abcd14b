// Stand-in for Unity's Behaviour: a component that can be enabled, with its life cycle state.
using StandInEngine;

namespace UnityEngine
{
    public class Behaviour : Component
    {
        bool isEnabled = true;
        internal bool awoken;
        internal bool started;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled && !value && gameObject.activeInHierarchy)
                {
                    Engine.Send(this, "OnDisable");
                }
                isEnabled = value;
            }
        }

        internal override Component Clone()
        {
            var clone = (Behaviour)base.Clone();
            clone.awoken = clone.started = false;
            return clone;
        }
    }
}
