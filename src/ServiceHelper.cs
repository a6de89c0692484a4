using System;
using System.Collections.Generic;

namespace TellaDor.Services
{
    public class ServiceHelper : IDisposable
    {
        private Dictionary<Type, int> InstanceCounter;

        public ServiceHelper()
        {
            InstanceCounter = new Dictionary<Type, int>(ServicesInitializationList.SceneInitializationOrder.Count);
        }

        public int AddInstance(IService service)
        {
            return 1;
        }

        public bool HasBeenInstancedPreviously(IService service)
        {
            return false;
        }

        public int GetInstanceCounter(IService service)
        {
            return 0;
        }
        
        public void Dispose()
        {
            InstanceCounter.Clear();
            InstanceCounter = null;
        }   
    }
}
