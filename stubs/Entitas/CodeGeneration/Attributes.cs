// Replacement for Entitas.CodeGeneration.Attributes: the marker attributes components and Contexts carry.
using System;

namespace Entitas.CodeGeneration.Attributes
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface, AllowMultiple = true)]
    public class ContextAttribute : Attribute
    {
        public readonly string contextName;

        public ContextAttribute(string contextName)
        {
            this.contextName = contextName;
        }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface)]
    public sealed class UniqueAttribute : Attribute
    {
    }

    public enum EventTarget
    {
        Any,
        Self
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface, AllowMultiple = true)]
    public sealed class EventAttribute : Attribute
    {
        public readonly EventTarget eventTarget;

        /// <summary>
        /// Entitas also takes an event type (added or removed) and a priority here; this stub keeps
        /// only the target.
        /// </summary>
        public EventAttribute(EventTarget eventTarget)
        {
            this.eventTarget = eventTarget;
        }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface)]
    public sealed class DontGenerateAttribute : Attribute
    {
        public readonly bool generateIndex;

        public DontGenerateAttribute(bool generateIndex = true)
        {
            this.generateIndex = generateIndex;
        }
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public sealed class PrimaryEntityIndexAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class PostConstructorAttribute : Attribute
    {
    }
}
