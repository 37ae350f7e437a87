/*
 * Argument checks that throw instead of returning a result: null gives ArgumentNullException
 * carrying the parameter name, while empty strings and incompatible types give ArgumentException
 * with a formatted message.
 */
using System;

namespace CopySniffer.Common
{
    public static class Guard
    {
        public static void IsNotNull(this object parameterValue, string parameterName)
        {
            if (parameterValue == null)
            {
                throw new ArgumentNullException(parameterName);
            }
        }

        public static void IsNotNullOrEmpty(this string parameterValue, string parameterName)
        {
            if (parameterValue == null)
            {
                throw new ArgumentNullException(parameterName);
            }

            // Whitespace-only strings pass; only the exact empty string is rejected.
            if (parameterValue == string.Empty)
            {
                throw new ArgumentException(string.Format("Parameter {0} cannot be empty.", parameterName));
            }
        }

        public static void IsAssignableFrom(Type baseType, Type inheritedType, string parameterName)
        {
            // Passes when inheritedType equals baseType, derives from it, or implements it as an
            // interface, so passing the same type twice succeeds.
            if(!baseType.IsAssignableFrom(inheritedType))
            {
                throw new ArgumentException(string.Format("Parameter {0} is of type {1} which is not a subclass of {2}.", parameterName, inheritedType, baseType));
            }
        }
    }
}
