/*
 * Declares the encoding-mode enum and the weight-display delegate signature shared within this
 * namespace.
 */
using System;
using System.IO.Ports;

namespace CalculateWeightScale
{
    /// <summary>
    /// 通过COM接口读信息的一种协议
    /// </summary>
    public enum DataEncodeMode
    {
        Dec = 0, Hex = 1
    }
    public delegate void TOnShowWeight(int stable, int keyvalue, double weight, String sunit, String sflag);
}
