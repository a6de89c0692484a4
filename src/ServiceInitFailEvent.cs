/*
 * Event arguments carrying a read-only reason string, set once in the constructor.
 */
using System;

using UnityEngine;

namespace TellaDor.Services
{
    public class ServiceInitFailEvent : EventArgs
    {
        protected string m_Reason = null;
        public string Reason
        {
            get { return m_Reason; }
        }

        public ServiceInitFailEvent(string reason)
        {
            m_Reason = reason;
        }
    }
}
