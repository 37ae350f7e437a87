/*
 * Generic factory contract: create a T, or create an object of a given runtime type.
 */
using System;

namespace CopySniffer.UI.Core
{
    public interface IFactory<T>
    {
        T Create();
        object Create(Type objectType);
    }
}
