/*
 * Callbacks that background work uses to report messages, alerts, entity events, sync start and
 * finish, internet, WCF or SQL outages, and its own disposal.
 */
using System;

namespace PriroVex.Service
{
    public interface IMessageNotify
    {
        void NotifyUI(string message);

        void AlertUI(string message);

        void OnEntityEventNotify(object sender, EntityEventArgs e);

        void OnSyncCompleted();

        void OnInternetUnAvalibale();

        void OnWcfUnAvaliable();

        void OnSqlUnAvaliable();

        void OnStartSync();

        void OnInitRunningItems();

        event EventHandler OnDisposed;
    }
}
