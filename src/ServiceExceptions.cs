/*
 * Defines five exception types that add no members of their own beyond Exception, so callers can
 * catch each kind of service failure separately by type. Each type has a constructor taking only a
 * message and one that also takes an inner exception.
 */
using System;

namespace TellaDor.Services
{
    public class VariableNotFoundException : Exception
    {
        public VariableNotFoundException(string message)
            : base(message) { }
        /// <summary>
        /// The inner exception is kept as InnerException, so the original cause and its stack trace
        /// travel with the new message.
        /// </summary>
        public VariableNotFoundException(string message, Exception innerException)
            : base(message, innerException) { }
    }

    public class ServiceFactoryNotFoundException : Exception
    {
        public ServiceFactoryNotFoundException(string message)
            : base(message) { }
        public ServiceFactoryNotFoundException(string message, Exception innerException)
            : base(message, innerException) { }
    }

    public class ServiceLocatorException : Exception
    {
        public ServiceLocatorException(string message)
            : base(message) { }
        public ServiceLocatorException(string message, Exception innerException)
            : base(message, innerException) { }
    }

    public class InconsistentServiceDataException : Exception
    {
        public InconsistentServiceDataException(string message)
            : base(message) { }
        public InconsistentServiceDataException(string message, Exception innerException)
            : base(message, innerException) { }
    }

    public class ServiceCreationException : Exception
    {
        public ServiceCreationException(string message)
            : base(message) { }
        public ServiceCreationException(string message, Exception innerException)
            : base(message, innerException) { }
    }


}
