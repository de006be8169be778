/*
 * Carries no data beyond EventArgs. LoginFixDataSync.OnEntityEventNotify receives it and ignores
 * it.
 */
using System;

namespace PriroVex.Service
{
    public class EntityEventArgs : EventArgs
    {
    }
}
