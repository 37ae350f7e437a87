/*
 * An attribute ties a class to a descriptor type, which the constructor checks through Guard
 * against null and against TokenizerDescriptor before storing it.
 */
using CopySniffer.Common;
using System;

namespace CopySniffer.Core.ComponentModel
{
    /// <summary>
    /// At most one per class, and subclasses do not inherit it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class TokenizerDescriptorAttribute : Attribute
    {
        public TokenizerDescriptorAttribute(Type tokenizerDescriptorType)
        {
            Guard.IsNotNull(tokenizerDescriptorType, "tokenizerDescriptorType");
            Guard.IsAssignableFrom(typeof(TokenizerDescriptor), tokenizerDescriptorType, "tokenizerDescriptorType");

            this.TokenizerDescriptorType = tokenizerDescriptorType;
        }

        public Type TokenizerDescriptorType { get; private set; }
    }

    public abstract class TokenizerDescriptor
    {
        protected TokenizerDescriptor()
        {
        }
    }
}
