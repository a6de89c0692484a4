/*
 * Counts how many times a service of each concrete runtime type has been registered, keyed by
 * service.GetType(). Types are never added ahead of time, so an unknown type reads as zero.
 */
using System;
using System.Collections.Generic;

namespace TellaDor.Services
{
    public class ServiceHelper : IDisposable
    {
        private Dictionary<Type, int> InstanceCounter;

        public ServiceHelper()
        {
            // The scene initialization order count only sets the starting capacity and does not
            // limit the entries.
            InstanceCounter = new Dictionary<Type, int>(ServicesInitializationList.SceneInitializationOrder.Count);
        }

        public int AddInstance(IService service)
        {
            // Returns the new count, so the first call for a type gives 1 and the second gives 2.
            return InstanceCounter[service.GetType()] = GetInstanceCounter(service) + 1;
        }

        public bool HasBeenInstancedPreviously(IService service)
        {
            // Is true only from the second AddInstance for a type onward.
            return GetInstanceCounter(service) > 1;
        }

        public int GetInstanceCounter(IService service)
        {
            int count;
            InstanceCounter.TryGetValue(service.GetType(), out count);
            return count;
        }
        
        public void Dispose()
        {
            InstanceCounter.Clear();
            // After this, every other method throws NullReferenceException.
            InstanceCounter = null;
        }   
    }
}
