/*
 * Lists the scene service types in the order they are to be initialized; TestSceneService is the
 * only entry.
 */
using System;
using System.Collections.Generic;

namespace TellaDor.Services
{
    public static class ServicesInitializationList
    {
        public static readonly List<Type> SceneInitializationOrder = new List<Type>
        {
            typeof(TestSceneService)
        };
    }
}
