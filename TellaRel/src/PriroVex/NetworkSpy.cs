/*
 * Reports whether the server at ClientGlobal.BaseAddress accepts a TCP connection, as the string
 * "1" (reachable) or "0" (not reachable). The property keeps the last answer, the time it was
 * taken and the address it was taken for in three static fields. It calls Check only when that
 * answer is more than five seconds old or the address has changed. Check gives up after one
 * second, so the UI can read the property often without blocking long.
 */
using System;
using System.Net.Sockets;
using CybeLix;

namespace PriroVex
{
    /// <summary>
    /// 服务端是否可达："1" 在线，"0" 离线。同一地址的结果缓存几秒，界面上频繁读取也很快
    /// </summary>
    public static class NetworkSpy
    {
        private static DateTime _checkedAt = DateTime.MinValue;
        private static string _status = "0";
        private static string _checkedAddress;

        public static string IsWcfServiceAvaliable
        {
            get
            {
                // _checkedAt starts at DateTime.MinValue, so the first read always probes. After
                // that, a read 3 seconds after a probe to the same address returns the cached
                // value. A changed BaseAddress probes at once, whatever the age.
                if ((DateTime.Now - _checkedAt).TotalSeconds > 5 || _checkedAddress != ClientGlobal.BaseAddress)
                {
                    _checkedAddress = ClientGlobal.BaseAddress;
                    _status = Check() ? "1" : "0";
                    _checkedAt = DateTime.Now;
                }
                return _status;
            }
        }

        private static bool Check()
        {
            Uri uri;
            // A null address becomes "", which fails TryCreate, so it counts as offline without
            // any connection attempt.
            if (!Uri.TryCreate(ClientGlobal.BaseAddress ?? "", UriKind.Absolute, out uri))
            {
                return false;
            }
            try
            {
                using (TcpClient client = new TcpClient())
                {
                    // Wait(1000) returns false after one second, and the using block then disposes
                    // the client. A refused or failed connect throws and ends in the catch as
                    // false.
                    return client.ConnectAsync(uri.Host, uri.Port).Wait(1000) && client.Connected;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
