// Stand-in for Zenject, the app's dependency container, which does not run here: the one attribute this project uses.
using System;

namespace Zenject
{
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Field | AttributeTargets.Property)]
    public class InjectOptionalAttribute : Attribute
    {
    }
}
