/*
 * Carries no data beyond EventArgs, so handlers can rely only on it being raised.
 */
using System;

using UnityEngine;

namespace TellaDor.Services
{
    public class ServiceReadyEvent : EventArgs
    {

    }
}
